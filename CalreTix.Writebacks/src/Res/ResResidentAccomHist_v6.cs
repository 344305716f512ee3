/*
 * Binds the accommodation-history part of a resident row. Each property takes its value from the
 * numbered input column. FK properties are checked against the named table or type, and DbEnum
 * properties hold coded integers. Nullable properties let a missing value through as null, while
 * the plain int and decimal properties always carry a value.
 */
using System;
using md.Library;

using md.Types;
using md.Types.Writeback;

namespace CalreTix.Writebacks.Res
{
	/// <summary>
	/// Accommodation-history fields bound from columns 24 to 126. The fields after AssessedIncome
	/// (columns 119 to 126) have no counterpart in ResResidentAccomHist_v5.
	/// </summary>
	public class ResResidentAccomHist_v6 : BasicBase
	{
		/// <summary>
		/// The column numbers are not contiguous: for example, 25, 27 and 33 to 49 are not bound on
		/// this class.
		/// </summary>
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
		/// Nullable on input, but SetAssessedAssets replaces null with 0.
		/// </summary>
		[From (32)]
		public decimal? AssessedAssets { get; set; }

		/// <summary>
		/// Unlike the flags above it, this DbEnum is nullable, so a missing value stays null
		/// instead of becoming a number.
		/// </summary>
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

		[From (105)]
		[DbEnum (0)]
		public int AdmissionPeriod { get; set; }

		[From (106)]
		public DateTime? BondRetentionStart { get; set; }

		[From (107)]
		public DateTime? DepositInterestStart { get; set; }

		[From (108)]
		public DateTime? AccomChargeEndDate { get; set; }

		/// <summary>
		/// This is bound as given. The maximum rate lookup in ResResidentAHRCS_v6 does not fill it.
		/// </summary>
		[From (109)]
		public decimal? MaximumInterest { get; set; }

		/// <summary>
		/// This is not nullable, unlike the interest fields around it, so this field and
		/// AssessedIncome always hold a number.
		/// </summary>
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

		[From (119)]
		public DateTime? OriginalEntryDate { get; set; }
		
		[From (120)]
		public string Description { get; set; }
		
		[From (121)]
		[FK("TranslationDialect")]
		public string TranslationDialectCode { get; set; }
		
		[From (122)]
		[FK(typeof(ResService))]
		public string ResServiceCode { get; set; }
		
		[From (123)]
		[FK("ResBillingType")]
		public string ResBillingTypeCode { get; set; }
		
		[From (124)]
		[FK("DiscountRate")]
		public string TaskDiscountRateCode { get; set; }

		[From (125)]
		[DbEnum (0)]
		public int? PalliativeOnEntry { get; set; }
		
		[From (126)]
		[DbEnum (0)]
		public int? NsafBeenSighted { get; set; }

		/// <summary>
		/// Missing assessed assets are stored as 0 instead of null.
		/// </summary>
		public void SetAssessedAssets (decimal? value, Connection conn)
		{
			// For example, null is stored as 0, and 1500.25 is kept as it is.
			this.AssessedAssets = value ?? 0;
		}
	}
}
