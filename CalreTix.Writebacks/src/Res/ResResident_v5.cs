/*
 * Maps one source row to a resident record, combining its own columns with three inner parts:
 * Person_Resident_v5, ResResidentAccomHist_v5 and ResResidentAHRCS_v5. Each part is marked Inner
 * and bound to other columns of the same row. The class itself holds the address, admission,
 * billing, bank and transfer columns. Validation requires the enteral and extra-service pairs to
 * be given together, and the suburb and postcode to match a row in the Suburb table. The static FK
 * checker lets other records refer to a resident by PersonId.
 */
using System;
using System.Collections.Generic;
using md.Library;
using md.Types;
using md.Types.Writeback;
using System.Reflection;
using System.Data.SqlClient; using System.Data.SqlTypes;

namespace CalreTix.Writebacks.Res
{
	public class ResResident_v5 : BasicBase
	{
		[Inner]
		public Person_Resident_v5 Person { get; set; }
		[Inner]
		public ResResidentAccomHist_v5 ResResidentAccomHist { get; set; }
		[Inner]
		public ResResidentAHRCS_v5 ResResidentAHRCS { get; set; }

		[From (8)]
		[FK("ResReligion")]
		public string Religion { get; set; }

		[From (14)]
		public string Address1 { get; set; }

		[From (15)]
		public string Address2 { get; set; }

		[From (16)]
		public string Address3 { get; set; }

		[From (17)]
		public string Suburb { get; set; }

		[From (18)]
		public string PostCode { get; set; }

		[From (19)]
		public string CareRecipientId { get; set; }
		
		[From (20)]
		[FK("ResBillingType")]
		public string BillingType { get; set; }
		
		[From (21)]
		public DateTime? AdmittedDate { get; set; }
		
		[From (22)]
		public string PensionNumber { get; set; }
		
		[From (23)]
		public string MedicareNumber { get; set; }
		
		[From(25)]
		[FK(typeof(ResLocation))]
		public string LocationCode { get; set; }

		[From (27)]
		public DateTime? PreEntryDate { get; set; }

		[From (44)]
		[FK (typeof(ResTransType))]
		public string AccommodationChargeTransTypeCode { get; set; }

		[From (45)]
		public string BillingPhoneContact { get; set; }

		[From (46)]
		public DateTime? EnteralStartDate { get; set; }
		
		[From (47)]
		public int? EnteralFeeding { get; set; }
		
		[From (48)]
		public DateTime? ExtraServiceStartDate { get; set; }
		
		[From (49)]
		[FK("ResExtraServiceRate")]
		public string ExtraServiceCode { get; set; }

		[From (52)]
		public string BankAccountName { get; set; }

		[From (53)]
		public string BankAccountNumber { get; set; }
		
		[From (54)]
		[FK(typeof(PayBank))]
		public string BSB { get; set; }
		
		[From (55)]
		[DbEnum]
		public int? TransFromChange { get; set; }
		
		[From (56)]
		[DbEnum]
		public int? TransToChange { get; set; }
		
		[From (57)]
		[DbEnum]
		public int? TransFromBank { get; set; }
		
		[From (58)]
		[DbEnum]
		public int? TransToBank { get; set; }
		
		[From (59)]
		[DbEnum]
		public int? TransToCash { get; set; }
		
		[From (60)]
		[DbEnum]
		public int? TransBetweenAccoms { get; set; }

		public void SetBSB(string value, Connection conn)
		{
			this.BSB = this.SetBSB(value);
		}

		protected override void OnValidate (Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
		{
			// Each pair goes in one call, so the enteral start date is checked together with the
			// feeding value and the extra-service start date with its code.
			ValidateAllOrNothing (conn, () => EnteralStartDate, () => EnteralFeeding);
			ValidateAllOrNothing (conn, () => ExtraServiceStartDate, () => ExtraServiceCode);
			ValidateSuburbPostCode (conn);
		}

		private void ValidateSuburbPostCode (Connection conn)
		{
			int count = conn.FetchCount (
				"SELECT COUNT(*) FROM Suburb WHERE PostCode = ? AND Suburb = ?",
				cm => cm.AddParam ("@PostCode", PostCode).AddParam ("@Suburb", Suburb));

			// A zero count records an error against Suburb only, although the message names both
			// values.
			if (count <= 0)
			{
				Writebacks.AddError (conn, this, () => Suburb, string.Format ("Suburb '{0}' and PostCode '{1}' is not valid.", Suburb, PostCode));
			}
		}

		public void SetEnteralFeeding (string value, Connection conn)
		{
			// The text value is resolved through LookupChecker, and its result, not the raw text,
			// is stored in the int? property.
			this.EnteralFeeding = new LookupChecker (this, conn, "EnteralOxygen", "ResResidentAHEntOxy", false, false)
				.Check (value, () => this.EnteralFeeding);
		}

		public static DataChecker FK
		{
			get
			{
				// Joins Person to ResResident on PersonUniq so that a PersonId is accepted only
				// when it belongs to a resident; the <value> token in the message marks where the
				// unmatched value goes.
				return new DataChecker ("Person p INNER JOIN ResResident r ON p.PersonUniq = r.PersonUniq",
					"p.PersonId", "Unknown Resident '<value>'", "");
			}
		}
	}
}
