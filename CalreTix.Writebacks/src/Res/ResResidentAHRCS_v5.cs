/*
 * Holds a resident's fee, subsidy and deposit settings, read from source columns 33 to 104. The
 * column numbers skip some values: 44 to 49 and 52 to 60 belong to ResResident_v5, 50 and 61 to 63
 * to ResResidentAccomHist_v5, and 65 to Person_Resident_v5. ResResident_v5 joins those classes
 * with this one as inner parts of one row. This class has no logic of its own; attributes bind
 * each property: From gives the column, DbEnum marks coded values and FK names a lookup by table
 * name or type.
 */
using System;
using md.Library;

using md.Types;
using md.Types.Writeback;

namespace CalreTix.Writebacks.Res
{
	public class ResResidentAHRCS_v5 : BasicBase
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

		/// <summary>
		/// ACFIA, ACFIB and ACFIC are the only DbEnum properties here declared without an argument,
		/// and all three are nullable.
		/// </summary>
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

		/// <summary>
		/// This one is nullable like the ACFI fields, yet it carries DbEnum(0) like the
		/// non-nullable coded fields.
		/// </summary>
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

		/// <summary>
		/// Uses the same ResExtraServiceRate lookup as ExtraServiceCode in ResResident_v5.
		/// </summary>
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

		[From (89)]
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
	}
}
