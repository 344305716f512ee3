/*
 * Holds the same fee, subsidy and deposit columns as ResResidentAHRCS_v5, plus column 127, and
 * adds a step after construction that fills in missing values. PostConstructionProcess first looks
 * up a deposit interest rate for the admission date when none was given. It then derives a daily
 * accommodation payment from the deposit and that rate when no charge amount was given. The order
 * matters because the daily payment reads DepositInterestRate. The rate is replaced only when it
 * is zero, and the charge only when it is null or zero.
 */
using System;
using System.Data;
using md.Library;

using md.Types;
using md.Types.Writeback;

namespace CalreTix.Writebacks.Res
{
	public class ResResidentAHRCS_v6 : BasicBase
	{
		[From (33)]
		[DbEnum (0)]
		public int HardshipClass { get; set; }

		[From (34)]
		public decimal? HardshipSupplement { get; set; }

		[From (35)]
		[DbEnum (0)]
		public int AssetStatus { get; set; }

		[From (36)]
		[DbEnum (0)]
		public int PensionStatus { get; set; }

		[From (37)]
		[DbEnum (0)]
		public int BasicDailyFeeType { get; set; }

		[From (38)]
		public decimal? DailyFeeAmount { get; set; }

		[From (39)]
		[FK("ResRCSClass")]
		public string Classification { get; set; }

		[From (40)]
		[DbEnum]
		public int? ACFIA { get; set; }

		[From (41)]
		[DbEnum]
		public int? ACFIB { get; set; }

		[From (42)]
		[DbEnum]
		public int? ACFIC { get; set; }

		[From (43)]
		public decimal? AccommodationChargeAmount { get; set; }

		[From (51)]
		[DbEnum (0)]
		public int? SubsidyCalculationMethod { get; set; }

		[From (64)]
		public DateTime? AccommodationChargeEnd { get; set; }

		[From (66)]
		[DbEnum (0)]
		public int DementiaSupplement { get; set; }

		[From (67)]
		[DbEnum (0)]
		public int VeteransSupplement { get; set; }

		[From (68)]
		[DbEnum (0)]
		public int BdfSupplement { get; set; }

		[From (69)]
		[DbEnum (0)]
		public int ReduceFeeByHardship { get; set; }

		[From (70)]
		[DbEnum (0)]
		public int GrandparentedFeeRule { get; set; }

		[From (71)]
		[FK("ResExtraServiceRate")]
		public string ResExtraServiceRateCode { get; set; }

		[From (72)]
		[DbEnum (0)]
		public int IncreaseExtraServiceRate { get; set; }

		[From (73)]
		public decimal CompensationReductionRate { get; set; }

		[From (74)]
		public decimal ExcessSocialLeaveReductionRate { get; set; }

		[From (75)]
		[DbEnum (0)]
		public int DepositAgreementType { get; set; }

		[From (76)]
		[FK(typeof(ResLocation))]
		public string ResLocationCode { get; set; }

		[From (77)]
		public decimal DepositAmount { get; set; }

		[From (78)]
		public decimal LumpSumAmount { get; set; }

		[From (79)]
		public decimal DepositInterestRate { get; set; }

		[From (80)]
		public decimal RetentionValue { get; set; }

		[From (81)]
		public int RetentionCount { get; set; }

		[From (82)]
		public int MinimumRetentions { get; set; }

		[From (83)]
		[DbEnum (0)]
		public int InterestChargedTo { get; set; }

		[From (84)]
		public decimal UnpaidFeeInterestRate { get; set; }

		[From (85)]
		[DbEnum (0)]
		public int DapChargeToDeposit { get; set; }
		
		[From (86)]
		public decimal? DapAmountToCharge { get; set; }
		
		[From (87)]
		[DbEnum (0)]
		public int DapChargeInterest { get; set; }
		
		[From (88)]
		[DbEnum (0)]
		public int BdcfChargeToDeposit { get; set; }
		
		[From(89)]
		public decimal? BcdfAmountToCharge { get; set; }
		
		[From (90)]
		[DbEnum (0)]
		public int BcdfChargeInterest { get; set; }
		
		[From (91)]
		[DbEnum (0)]
		public int MeanTestedChargeToDeposit { get; set; }
		
		[From (92)]
		public decimal? MeanTestedAmountToCharge { get; set; }
		
		[From (93)]
		[DbEnum (0)]
		public int MeanTestedChargeInterest { get; set; }
		
		[From (94)]
		[DbEnum (0)]
		public int ExServChargeToDeposit { get; set; }
		
		[From (95)]
		public decimal? ExServAmountToCharge { get; set; }
		
		[From (96)]
		[DbEnum (0)]
		public int ExServChargeInterest { get; set; }
		
		[From (97)]
		[DbEnum (0)]
		public int CompChargeToDeposit { get; set; }
		
		[From (98)]
		public decimal? CompAmountToCharge { get; set; }
		
		[From (99)]
		[DbEnum (0)]
		public int CompChargeInterest { get; set; }
		
		[From (100)]
		[DbEnum (0)]
		public int ExSocialChargeToDeposit { get; set; }
		
		[From (101)]
		public decimal? ExSocialAmountToCharge { get; set; }
		
		[From (102)]
		[DbEnum (0)]
		public int ExSocialChargeInterest { get; set; }
		
		[From (103)]
		[DbEnum (0)]
		public int InterestCalcOption { get; set; }
		
		[From (104)]
		public decimal InterestCap { get; set; }

		/// <summary>
		/// Column 127 is new in this class and lies outside the 33 to 104 range used by the other
		/// properties.
		/// </summary>
		[From (127)]
		[DbEnum (0)]
		public int AnAccClassification { get; set; }

		public override void PostConstructionProcess (Connection conn, DataRecordItem source)
		{
			base.PostConstructionProcess (conn, source);
			// This must run before CalculateDailyAccommodationPayment; if the rate were still
			// zero, the derived daily payment would also be zero.
			CheckAndFetchInterestRate (conn, source);
			CalculateDailyAccommodationPayment ();
		}

		#region Fetch Daily Accommodation Payment Information
		/// <summary>
		/// Only a rate of exactly zero counts as not given. The admission date is read from column
		/// 21, the same column that ResResident_v6 binds to AdmittedDate.
		/// </summary>
		private void CheckAndFetchInterestRate (Connection conn, DataRecordItem source)
		{
			// Column 21 is read straight from the source record because no property of this class
			// is bound to it. A null there skips the lookup and leaves the rate at zero.
			if (this.DepositInterestRate == 0M && source.fields[21].value.GetDbValue () != null)
			{
				DateTime? admittedDate = (DateTime?)source.fields[21].value.GetDbValue ();
				if (admittedDate == null)
				{
					return;
				}

				// The table-valued function takes the admission date as its only argument, typed
				// as DbType.Date.
				object[][] rows = conn.ExecuteReader (
					"SELECT MaximumInterest FROM care._ResACFISubsidySettingsAsOfDate(?)",
					(System.Data.IDbCommand cmd) => cmd.AddParam ("AsOfDate", admittedDate.Value, System.Data.DbType.Date));

				// If no settings row comes back, DepositInterestRate stays at zero; otherwise only
				// the first column of the first row is used.
				if (rows.Length == 0) return;
				
				DepositInterestRate = (decimal)rows[0][0];
			}
		}

		private void CalculateDailyAccommodationPayment ()
		{
			// A supplied non-zero charge is kept, negative values included; null and zero both
			// count as not given.
			if (AccommodationChargeAmount != null && AccommodationChargeAmount != 0M) return;

			// DepositInterestRate is held as a percentage, so 4.5 becomes 0.045 before the daily
			// rate is computed.
			AccommodationChargeAmount = CalculateDailyRate (DepositAmount, DepositInterestRate / 100.0M);
		}

		private decimal CalculateDailyRate (decimal deposit, decimal interest)
		{
			// Spreads a year's interest on the deposit over a fixed 365 days, with no rounding. A
			// deposit of 365000 at 5 percent gives 0.05 × 365000 / 365 = 50 per day, and 100000 at
			// 4.5 percent gives 12.3287... per day.
			return interest * deposit / 365.0M;
		}
		#endregion
	}
}
