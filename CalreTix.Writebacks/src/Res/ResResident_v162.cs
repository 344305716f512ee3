/*
 * Describes the v162 layout of a resident record. ResResident_v162 holds the resident-level fields
 * and three Inner parts for person, accommodation history and care classification. All four read
 * different From indexes of the same record, and the indexes interleave across the types. The
 * owning class validates that paired fields are filled together and that the suburb and postcode
 * match an existing Suburb row. A static FK checker resolves a PersonId to a resident by joining
 * Person to ResResident. The person, accommodation and classification types mirror their v174
 * counterparts, but the person type here has no Overwrite flag or duplicate-id check.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using CalreTix.Writebacks.Leg;
using md.Library;
using md.Types;
using md.Types.Writeback;

namespace CalreTix.Writebacks.Res
{
	public class ResResident_v162 : BasicBase
	{
		/// <summary>
		/// Each Inner part is filled from the same source record as this object, so the From
		/// numbers must stay distinct across all four types.
		/// </summary>
		[Inner]
		public Person_Resident_v162 Person { get; set; }

		[Inner]
		public ResResidentAccomHist_v162 ResResidentAccomHist { get; set; }

		[Inner]
		public ResResidentAHRCS_v162 ResResidentAHRCS { get; set; }

		/// <summary>
		/// Index 8 sits between the person fields at 7 and 9, which is why it appears here and not
		/// in the person type.
		/// </summary>
		[From(8)]
		[FK("ResReligion", true)]
		public string Religion { get; set; }
		
		[From(14)]
		public string Address1 { get; set; }
		
		[From(15)]
		public string Address2 { get; set; }
		
		[From(16)]
		public string Address3 { get; set; }
		
		[From(17)]
		public string Suburb { get; set; }
		
		[From(18)]
		public string PostCode { get; set; }
		
		[From(19)]
		public string CareRecipientId { get; set; }
		
		[From(20)]
		[FK("ResBillingType", true)]
		public string BillingType { get; set; }
		
		[From(21)]
		public DateTime? AdmittedDate { get; set; }
		
		[From(22)]
		public string PensionNumber { get; set; }
		
		[From(23)]
		public string MedicareNumber { get; set; }
		
		[From(25)]
		[FK(typeof(ResLocation), true)]
		public string LocationCode { get; set; }
		
		[From(27)]
		public DateTime? PreEntryDate { get; set; }

		[From(43)]
		public DateTime? AccommodationChargeStartDate { get; set; }

		[From(45)]
		[FK(typeof(ResTransType), true)]
		public string AccommodationChargeTransTypeCode { get; set; }

		[From(46)]
		public string BillingPhoneContact { get; set; }

		[From(47)]
		public DateTime? EnteralStartDate { get; set; }

		[From(48)]
		public int? EnteralFeeding { get; set; }

		[From(49)]
		public DateTime? ExtraServiceStartDate { get; set; }

		[From(50)]
		[FK("ResExtraServiceRate", true)]
		public string ExtraServiceCode { get; set; }

		[From(54)]
		public string BankAccountName { get; set; }

		[From(55)]
		public string BankAccountNumber { get; set; }

		[From(56)]
		[FK(typeof(PayBank), true)]
		public string BSB { get; set; }

		[From(57)]
		[DbEnum]
		public int? TransFromChange { get; set; }

		[From(58)]
		[DbEnum]
		public int? TransToChange { get; set; }

		[From(59)]
		[DbEnum]
		public int? TransFromBank { get; set; }

		[From(60)]
		[DbEnum]
		public int? TransToBank { get; set; }

		[From(61)]
		[DbEnum]
		public int? TransToCash { get; set; }

		[From(62)]
		[DbEnum]
		public int? TransBetweenAccoms { get; set; }


		protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
		{
			// Each pair must be supplied together. For example, an EnteralStartDate without an
			// EnteralFeeding value fails, and the same rule applies to the extra-service date and
			// code.
			this.ValidateAllOrNothing(conn, () => EnteralStartDate, () => EnteralFeeding);
			this.ValidateAllOrNothing(conn, () => ExtraServiceStartDate, () => ExtraServiceCode);

			// This check runs even when the pair checks above have already reported errors.
			ValidateSuburbPostCode(conn);
		}

		private void ValidateSuburbPostCode(Connection conn)
		{
			// Both values must match in the same Suburb row. For example, a valid postcode paired
			// with a suburb from a different postcode gives a count of 0.
			int count = conn.FetchCount("SELECT COUNT(*) FROM Suburb WHERE PostCode = ? AND Suburb = ?", cm => cm
				.AddParam("@PostCode", PostCode)
				.AddParam("@Suburb", Suburb)
				);

			if (count == 0)
			{
				// The error is attached to Suburb, even when the postcode is the mismatched part.
				Writebacks.AddError(conn, this, () => Suburb, string.Format("Suburb '{0}' and PostCode '{1}' is not valid.", Suburb, PostCode));
			}
		}

		/// <summary>
		/// Runs the raw value through a LookupChecker built with the given lookup names and stores
		/// the checked result in the nullable EnteralFeeding.
		/// </summary>
		public void SetEnteralFeeding(string value, Connection conn)
		{
			EnteralFeeding = new LookupChecker(this, conn, "EnteralOxygen", "ResResidentAHEntOxy")
				.Check(value, () => this.EnteralFeeding);
		}

		/// <summary>
		/// Returns a new checker on every access. The inner join means a PersonId only resolves if
		/// that person also has a ResResident row, and &lt;value&gt; in the message is replaced by
		/// the looked-up id.
		/// </summary>
		public static DataChecker FK
		{
			get { return new DataChecker(
					"Person p INNER JOIN " +
					"ResResident r ON p.PersonUniq = r.PersonUniq",
					"p.PersonId",
					"Unknown Resident '<value>'");
			}
		}
	}
	
	
	/// <summary>
	/// Same field layout as Person_Resident_v174, without the Overwrite field at index 67 and its
	/// validation.
	/// </summary>
	public class Person_Resident_v162 : BasicBase
	{
		[From(0)]
		[Uniq] 
		public string PersonId { get; set; }
		
		[From(1)]
		public string FirstName { get; set; }
		
		[From(2)]
		public string MiddleName { get; set; }
		
		[From(3)]
		public string Surname { get; set; }
		
		[From(4)]
		public string Gender { get; set; }
		
		[From(5)]
		public string Title { get; set; }
		
		[From(6)]
		public DateTime? DoB { get; set; }
		
		[From(7)]
		[FK("MaritalType", true)]
		public string MaritalType { get; set; }
		
		[From(9)]
		public string HomePhone { get; set; }
		
		[From(10)]
		public string WorkPhone { get; set; }
		
		[From(11)]
		public string MobilePhone { get; set; }
		
		[From(12)]
		public string Email { get; set; }
		
		[From(13)]
		[FK("AddressType", true)]
		public string BillingAddressType { get; set; }

		

		/// <summary>
		/// Stores the result of SetGenderBase instead of the raw input.
		/// </summary>
		public void SetGender(string value, Connection conn)
		{
			Gender = SetGenderBase(value, conn);
		}
	}
	
	
	public class ResResidentAccomHist_v162 : BasicBase
	{
		[From(24)]
		[FK(typeof(ResAccommodation), true)]
		public string AccomCode { get; set; }
		
		[From(26)]
		[FK("ResEntryType", true)]
		public string EntryType { get; set; }
		
		[From(28)]
		[DbEnum(0)]
		public int POWFlag { get; set; }
		
		[From(29)]
		[DbEnum(0)]
		public int RespiteFlag { get; set; }
		
		[From(30)]
		[DbEnum(0)]
		public int GovtDept { get; set; }
		
		[From(31)]
		[DbEnum(0)]
		public int ACATStatus { get; set; }
		
		[From(32)]
		public decimal? AssessedAssets { get; set; }

		[From(51)]
		[DbEnum(0)]
		public int? FinanciallyAssessed { get; set; }

		[From(52)]
		[DbEnum(0)]
		public int? PostMarch2008Entry { get; set; }

		[From(63)]
		public DateTime? BillingEndDate { get; set; }

		[From(64)]
		public DateTime? DepartureDate { get; set; }

		[From(65)]
		[FK("ResDepartureType", true)]
		public string DepartureReasonCode { get; set; }


		/// <summary>
		/// Replaces a null input with 0, so AssessedAssets is set to a number after this setter.
		/// </summary>
		public void SetAssessedAssets(decimal? value, Connection conn)
		{
			AssessedAssets = value ?? 0;
		}
	}
		
	
	public class ResResidentAHRCS_v162 : BasicBase
	{
		[From(33)]
		[DbEnum(0)]
		public int HardshipClass { get; set; }
		
		[From(34)]
		public decimal? HardshipSupplement { get; set; }
		
		[From(35)]
		[DbEnum(0)]
		public int AssetStatus { get; set; }
		
		[From(36)]
		[DbEnum(0)]
		public int PensionStatus { get; set; }
		
		[From(37)]
		[DbEnum(0)]
		public int BasicDailyFeeType { get; set; }
		
		[From(38)]
		public decimal? DailyFeeAmount { get; set; }
		
		[From(39)]
		[FK("ResRCSClass", true)]
		public string Classification { get; set; }
		
		[From(40)]
		[DbEnum]
		public int? ACFIA { get; set; }
		
		[From(41)]
		[DbEnum]
		public int? ACFIB { get; set; }
		
		[From(42)]
		[DbEnum]
		public int? ACFIC { get; set; }
		
		
		[From(44)]
		public decimal? AccommodationChargeAmount { get; set; }

		[From(53)]
		[DbEnum(0)]
		public int? SubsidyCalculationMethod { get; set; }


		[From(66)]
		public DateTime? AccommodationChargeEnd { get; set; }
	}	
}
