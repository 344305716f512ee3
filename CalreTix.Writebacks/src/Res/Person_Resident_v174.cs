/*
 * Maps fixed column positions of one incoming resident record onto three writeback types: person
 * details, accommodation history and care classification. Each property's From index picks the
 * source field it reads. The person type adds an Overwrite flag, filled through a Y/N conversion,
 * that governs a duplicate check at validation time. Validation runs the base checks first. Then,
 * only when Overwrite is "N", it counts Person rows with the same PersonId and raises an error on
 * Overwrite if any are found.
 */
using System;
using CalreTix.Writebacks.Leg;
using md.Types;
using md.Types.Writeback;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using md.Library;

namespace CalreTix.Writebacks.Res
{
	public class Person_Resident_v174 : BasicBase
	{
		/// <summary>
		/// Read from field 67, apart from the other person fields; its converted value decides
		/// whether ValidatePersonIdOverwrite queries the database at all.
		/// </summary>
		[From(67)]
		public string Overwrite  { get; set; }
		
		/// <summary>
		/// This is the value that ValidatePersonIdOverwrite searches for in the Person table.
		/// </summary>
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
		/// The normalised result of SetGenderBase replaces Gender; the raw value is not stored.
		/// </summary>
		public void SetGender(string value, Connection conn)
		{
			Gender = SetGenderBase(value, conn);
		}

		/// <summary>
		/// Builds a conversion bound to the Overwrite property, registers the Y and N mappings,
		/// then converts value and writes the result into Overwrite.
		/// </summary>
		public void SetOverwrite(string value, Connection conn)
		{
			this.CreateConversion(conn, () => this.Overwrite)
				.Add("Y", "Yes", "Y")
				.Add("N", "No", "N")
				.Convert(this, value);
		}

		protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
		{
			// Base validation runs before the duplicate check, and errors from both are collected
			// on the same record.
			base.OnValidate(conn, dataCheckerCache);
			ValidatePersonIdOverwrite(conn);
		}
	
		private void ValidatePersonIdOverwrite(Connection conn)
		{
			// Only an exact "N" triggers the lookup; "Y", null or any other stored value skips it
			// entirely.
			if (Overwrite == "N")
			{
				int personIdCount = conn.FetchCount("SELECT COUNT(*) FROM Person WHERE PersonId = ?",
					cmd => cmd
						.AddParam("PersonId", PersonId)
					);
				
				// For example, if one Person row already has this PersonId, the count is 1 and the
				// error is attached to Overwrite rather than PersonId, pointing the user at the
				// flag to change.
				if (personIdCount >= 1)
				{
					Writebacks.AddError(conn, this, () => Overwrite,
						string.Format("Person Id '{0}' already exists. Set Overwrite to Yes to overwrite existing data.",
						PersonId));
				}
			}
		}
	}
	
	
	public class ResResidentAccomHist_v174 : BasicBase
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
		/// A null input is stored as 0, so AssessedAssets is never null after this setter runs; a
		/// blank source value becomes 0.
		/// </summary>
		public void SetAssessedAssets(decimal? value, Connection conn)
		{
			AssessedAssets = value ?? 0;
		}
	}
		
	
	public class ResResidentAHRCS_v174 : BasicBase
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
