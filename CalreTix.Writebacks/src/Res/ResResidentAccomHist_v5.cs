/*
 * Holds a resident's accommodation history, from entry type and flags through departure, deposit
 * dates and means-tested balances. From attributes bind it to source columns 24 to 118, and FK and
 * DbEnum declare lookups and coded values. Its only logic is SetAssessedAssets, which stores zero
 * in place of a missing assets value.
 */
using System;
using md.Library;

using md.Types;
using md.Types.Writeback;

namespace CalreTix.Writebacks.Res
{
	public class ResResidentAccomHist_v5 : BasicBase
	{
		[From (24)]
		[FK(typeof(ResAccommodation))]
		public string AccomCode { get; set; }

		[From (26)]
		[FK("ResEntryType")]
		public string EntryType { get; set; }

		[From (28)]
		[DbEnum (0)]
		public int POWFlag { get; set; }

		[From (29)]
		[DbEnum (0)]
		public int RespiteFlag { get; set; }

		[From (30)]
		[DbEnum (0)]
		public int GovtDept { get; set; }

		[From (31)]
		[DbEnum (0)]
		public int ACATStatus { get; set; }

		/// <summary>
		/// Declared nullable, but once SetAssessedAssets has run it holds zero rather than null.
		/// </summary>
		[From (32)]
		public decimal? AssessedAssets { get; set; }

		[From (50)]
		[DbEnum (0)]
		public int? FinanciallyAssessed { get; set; }

		[From (61)]
		public DateTime? BillingEndDate { get; set; }

		[From (62)]
		public DateTime? DepartureDate { get; set; }

		[From (63)]
		[FK("ResDepartureType")]
		public string DepartureReasonCode { get; set; }

		/// <summary>
		/// Columns 105 to 118 come after the AHRCS columns, which end at 104.
		/// </summary>
		[From (105)]
		[DbEnum (0)]
		public int AdmissionPeriod { get; set; }

		[From (106)]
		public DateTime? BondRetentionStart { get; set; }

		[From (107)]
		public DateTime? DepositInterestStart { get; set; }

		[From (108)]
		public DateTime? AccomChargeEndDate { get; set; }

		[From (109)]
		public decimal? MaximumInterest { get; set; }

		[From (110)]
		public decimal AnnualMeansTestedOpeningBalance { get; set; }

		[From (111)]
		public decimal LifetimeMeansTestedOpeningBalance { get; set; }

		[From (112)]
		public DateTime? DepositTermDate { get; set; }

		[From (113)]
		public DateTime? NotificationDate { get; set; }

		[From (114)]
		public decimal? StandardTerminationInterest { get; set; }

		[From (115)]
		public DateTime? HigherTerminationInterestStart { get; set; }

		[From (116)]
		public decimal? HigherTerminationInterest { get; set; }

		[From (117)]
		public DateTime? DepositRefundDate { get; set; }

		[From (118)]
		public decimal AssessedIncome { get; set; }

		public void SetAssessedAssets (decimal? value, Connection conn)
		{
			// A null value becomes 0, so a missing value and an explicit zero are stored the same
			// way.
			this.AssessedAssets = value ?? 0;
		}
	}
}
