
/*
 * Carries one resident accommodation history row from source columns 0 to 32, with every field
 * typed as string, including the dates, flags and amounts. Unlike the typed Res records, it
 * declares no foreign-key, uniqueness or enum attributes and no converting setters, so nothing in
 * this class converts or checks its values.
 */
namespace CalreTix.Writebacks.Res
{
    public class ResResidentAccomHist : BasicBase
    {
        [From(0)]
        public string PersonCode { get; set; }

        [From(1)]
        public string ResAccommodationCode { get; set; }

        /// <summary>
        /// EffectDate, BillingDate and EndDate are text here, whereas ResResidentAHRCS_Basic reads
        /// EffectDate as a DateTime; this class applies no date format to them.
        /// </summary>
        [From(2)]
        public string EffectDate { get; set; }

        [From(3)]
        public string LeaveUsed { get; set; }

        [From(4)]
        public string FinanciallyAssessed { get; set; }

        [From(5)]
        public string HospitalLeaveUsed { get; set; }

        [From(6)]
        public string BillingDate { get; set; }

        [From(7)]
        public string EndDate { get; set; }
        
        [From(8)]
        public string govtDept { get; set; }

        [From(9)]
        public string powFlag { get; set; }

        [From(10)]
        public string ResResidentAccomHistCode { get; set; }

        [From(11)]
        public string respiteFlag { get; set; }

        [From(12)]
        public string ResDepartureTypeCode { get; set; }

        [From(13)]
        public string ResEntryTypeCode { get; set; }

        [From(14)]
        public string stayId { get; set; }

        [From(15)]
        public string PostMarch2008Entry { get; set; }

        [From(16)]
        public string ACATStatus { get; set; }

        [From(17)]
        public string AssessedAssets { get; set; }

        [From(18)]
        public string BillingEndDate { get; set; }

        [From(19)]
        public string AdmissionPeriod { get; set; }

        /// <summary>
        /// BondRetentionStart, DepositInterestStart, DepositTermDate and the later deposit fields
        /// share names with ResResidentAccomHist_Simple. There they are typed as DateTime? or
        /// decimal, and they sit at different columns: 15 to 22 there, against 20, 21 and 26 to 31
        /// here.
        /// </summary>
        [From(20)]
        public string BondRetentionStart { get; set; }

        [From(21)]
        public string DepositInterestStart { get; set; }

        [From(22)]
        public string AccomChargeEndDate { get; set; }

        [From(23)]
        public string MaximumInterest { get; set; }

        [From(24)]
        public string AnnualMeansTestedOpeningBalance { get; set; }

        [From(25)]
        public string LifetimeMeansTestedOpeningBalance { get; set; }

        [From(26)]
        public string DepositTermDate { get; set; }

        [From(27)]
        public string NotificationDate { get; set; }

        [From(28)]
        public string StandardTerminationInterest { get; set; }

        [From(29)]
        public string HigherTerminationInterestStart { get; set; }

        [From(30)]
        public string HigherTerminationInterest { get; set; }

        [From(31)]
        public string DepositRefundDate { get; set; }

        [From(32)]
        public string AssessedIncome { get; set; }
    }
}
