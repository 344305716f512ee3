/*
 * Declares three writeback record types for resident accommodation history, each a BasicBase
 * subclass whose properties carry From positions plus FK and DbEnum markers. ResResidentAHRCS
 * fills in a daily accommodation charge from the deposit after construction when no charge was
 * supplied. ResResidentAHBillRateHist and ResResidentAHStandJournal each check during validation
 * that an accommodation stay exists for their person, accommodation and effect date. The journal
 * type also checks its code and rate against the standing journal rates. Failed checks are
 * reported through conn.AddError against a named property.
 */
using md.Types.Writeback;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace CalreTix.Writebacks.Res
{
    /// <summary>
    /// Its From positions run from 0 to 67 without gaps, one per property. AccommodationCharge is
    /// the only property this class rewrites itself.
    /// </summary>
    public class ResResidentAHRCS : BasicBase
    {
        [From(0), FK(typeof(Person_Resident), true)]
        public string PersonCode { get; set; }
        [From(1), FK(typeof(ResAccommodation), true)]
        public string ResAccommodationCode { get; set; }
        [From(2), FK(typeof(ResTransType), true)]
        public string ResTransTypeCodeAccomChrg { get; set; }
        [From(3)]
        public DateTime StartDate { get; set; }
        [From(4), FK(typeof(ResRCSClass), true)]
        public string ResRCSClassCode { get; set; }
        [From(5)]
        public decimal SubsidyReduction { get; set; }
        [From(6)]
        public decimal HardshipSupplement { get; set; }
        [From(7), DbEnum(0)]
        public int? PensionStatus { get; set; }
        [From(8), DbEnum(0)]
        public int? AssetStatus { get; set; }
        /// <summary>
        /// Zero here means no charge was supplied. PostConstructionProcess then replaces it with a
        /// rate derived from DepositAmount and DepositInterestRate, so a charge of exactly zero is
        /// not kept while both a deposit and a rate are set.
        /// </summary>
        [From(9)]
        public decimal AccommodationCharge { get; set; }
        [From(10)]
        public DateTime? AccommodationChargeEnd { get; set; }
        [From(11)]
        public decimal grandparented { get; set; }
        [From(12)]
        public DateTime EffectDate { get; set; }
        [From(13)]
        public decimal BondRegPayment { get; set; }
        [From(14)]
        public decimal BondRegPaymentReduced { get; set; }
        [From(15)]
        public DateTime? BondRegPaymentStart { get; set; }
        [From(16)]
        public DateTime? BondReduceDate { get; set; }
        [From(17), DbEnum(-1)]
        public int? BondRegPaymentPeriod { get; set; }
        [From(18)]
        public DateTime? BondRegPaymentAppliedTo { get; set; }
        [From(19), FK(typeof(ResTransType), true)]
        public string ResTransTypeCodeBondReg { get; set; }
        [From(20)]
        public int? BondNumber { get; set; }
        [From(21), DbEnum(0)]
        public int? AcfiA { get; set; }
        [From(22), DbEnum(0)]
        public int? AcfiB { get; set; }
        [From(23), DbEnum(0)]
        public int? AcfiC { get; set; }
        [From(24), DbEnum(0)]
        public int AcfiAssessed { get; set; }
        [From(25)]
        public decimal AccommodationSupplement { get; set; }
        [From(26), DbEnum(0)]
        public int HardshipClass { get; set; }
        [From(27), DbEnum(0)]
        public int SubsidyCalculationMethod{ get; set; }
        [From(28), DbEnum(0)]
        public int BasicDailyFeeType { get; set; }
        [From(29), DbEnum(0)]
        public int DementiaSupplement { get; set; }
        [From(30), DbEnum(0)]
        public int VeteransSupplement { get; set; }
        [From(31), DbEnum(0)]
        public int BdfSupplement { get; set; }
        [From(32), DbEnum(0)]
        public int ReduceFeeByHardship { get; set; }
        [From(33), DbEnum(0)]
        public int GrandparentedFeeRule { get; set; }
        [From(34), FK("ResExtraServiceRate", true)]
        public string ResExtraServiceRateCode { get; set; }
        [From(35), DbEnum(0)]
        public int IncreaseExtraServiceRate { get; set; }
        [From(36)]
        public decimal CompensationReductionRate { get; set; }
        [From(37)]
        public decimal ExcessSocialLeaveReductionRate { get; set; }
        [From(38), DbEnum(0)]
        public int DepositAgreementType { get; set; }
        [From(39), FK(typeof(ResLocation), true)]
        public string ResLocationCode { get; set; }
        [From(40)]
        public decimal DepositAmount { get; set; }
        [From(41)]
        public decimal LumpSumAmount { get; set; }
        /// <summary>
        /// Read as a percentage: CalculateDailyAccommodationPayment divides it by 100 before use,
        /// so 5 means 5% a year.
        /// </summary>
        [From(42)]
        public decimal DepositInterestRate { get; set; }
        [From(43)]
        public decimal RetentionValue { get; set; }
        [From(44)]
        public int RetentionCount { get; set; }
        [From(45)]
        public int MinimumRetentions { get; set; }
        [From(46), DbEnum(0)]
        public int InterestChargedTo { get; set; }
        [From(47)]
        public decimal UnpaidFeeInterestRate { get; set; }
        [From(48), DbEnum(0)]
        public int DapChargeToDeposit { get; set; }
        [From(49)]
        public decimal? DapAmountToCharge { get; set; }
        [From(50), DbEnum(0)]
        public int DapChargeInterest { get; set; }
        [From(51), DbEnum(0)]
        public int BdcfChargeToDeposit { get; set; }
        [From(52)]
        public decimal? BcdfAmountToCharge { get; set; }
        [From(53), DbEnum(0)]
        public int BcdfChargeInterest { get; set; }
        [From(54), DbEnum(0)]
        public int MeanTestedChargeToDeposit { get; set; }
        [From(55)]
        public decimal? MeanTestedAmountToCharge { get; set; }
        [From(56), DbEnum(0)]
        public int MeanTestedChargeInterest { get; set; }
        [From(57), DbEnum(0)]
        public int ExServChargeToDeposit { get; set; }
        [From(58)]
        public decimal? ExServAmountToCharge { get; set; }
        [From(59), DbEnum(0)]
        public int ExServChargeInterest { get; set; }
        [From(60), DbEnum(0)]
        public int CompChargeToDeposit { get; set; }
        [From(61)]
        public decimal? CompAmountToCharge { get; set; }
        [From(62), DbEnum(0)]
        public int CompChargeInterest { get; set; }
        [From(63), DbEnum(0)]
        public int ExSocialChargeToDeposit { get; set; }
        [From(64)]
        public decimal? ExSocialAmountToCharge { get; set; }
        [From(65), DbEnum(0)]
        public int ExSocialChargeInterest { get; set; }
        [From(66), DbEnum(0)]
        public int InterestCalcOption { get; set; }
        [From(67)]
        public decimal InterestCap { get; set; }

        /// <summary>
        /// The base processing runs first and the daily charge is derived after it, so the
        /// derivation sees whatever values the base step leaves on the properties.
        /// </summary>
        public override void PostConstructionProcess(Connection conn, DataRecordItem source)
        {
            base.PostConstructionProcess(conn, source);
            CalculateDailyAccommodationPayment();
        }

        /// <summary>
        /// Keeps any non-zero AccommodationCharge as given. Otherwise it sets the charge to the
        /// yearly interest on the deposit spread over 365 days. Example: DepositAmount 365000 and
        /// DepositInterestRate 5 give 0.05 × 365000 / 365 = 50 a day. A zero deposit or a zero rate
        /// yields 0, which leaves the charge at zero.
        /// </summary>
        private void CalculateDailyAccommodationPayment()
        {
            if (AccommodationCharge != 0M)
                return;

            AccommodationCharge = CalculateDailyRate(DepositAmount, DepositInterestRate / 100M);
        }

        /// <summary>
        /// Uses a fixed 365-day year. The interest argument must already be a fraction (0.05, not
        /// 5).
        /// </summary>
        private decimal CalculateDailyRate(decimal deposit, decimal interest) => interest * deposit / 365M;

    }

    /// <summary>
    /// Records a billing-rate history row for a resident's accommodation stay. PersonId,
    /// AccommodationCode, RateCode and EffectStartDate carry Uniq, while EffectDate, which locates
    /// the stay, does not.
    /// </summary>
    public class ResResidentAHBillRateHist : BasicBase
    {
        [From(0), Uniq, FK(typeof(ResResident), isNullable: true)]
        public string PersonId { get; set; }
        [From(1), Uniq, FK(typeof(ResAccommodation), isNullable: true)]
        public string AccommodationCode { get; set; }
        /// <summary>
        /// Must exactly equal the EffectDate of an existing ResResidentAccomHist row for this
        /// person and accommodation, as checked by ValidateAccomHist.
        /// </summary>
        [From(2)]
        public DateTime EffectDate { get; set; }
        [From(3), Uniq, FK(typeof(ResBillingRate), isNullable: true)]
        public string RateCode { get; set; }
        [From(4), Uniq]
        public DateTime EffectStartDate { get; set; }
        [From(5)]
        public DateTime? EffectEndDate { get; set; }
        [From(6)]
        public int SequenceNo { get; set; }
        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            base.OnValidate(conn, dataCheckerCache);
            ValidateAccomHist(conn);
        }

        /// <summary>
        /// Finds the stay in ResResidentAccomHist by translating PersonId to PersonUniq through
        /// Person and AccommodationCode to ResAccommodationUniq through ResAccommodation. If either
        /// code has no match, its subquery yields NULL and the equality fails. No row then comes
        /// back, and the error is raised.
        /// </summary>
        private void ValidateAccomHist(Connection conn)
        {
            // The parameters are added in the same order as the three ? placeholders (person,
            // accommodation, effect date), so keep them aligned if the query changes. TOP 1 with
            // CAST(1 AS INT) returns a single int 1 when any matching stay exists, taking
            // whichever StayId sorts first.
            var result = conn.ExecuteScalar(@"SELECT TOP 1 CAST(1 AS INT) FROM ResResidentAccomHist WHERE PersonUniq = (SELECT TOP 1 PersonUniq FROM Person WHERE PersonId = ?) AND ResAccommodationUniq = (SELECT TOP 1 ResAccommodationUniq FROM ResAccommodation WHERE Code = ?) AND EffectDate = ? ORDER BY PersonUniq, ResAccommodationUniq, EffectDate, StayId",
                cmd => cmd.AddParam("@PersonId", PersonId).AddParam("@AccommodationCode", AccommodationCode).AddParam("@EffectDate", EffectDate));

            // Any result other than a boxed int equal to 1 falls through to the error, including
            // null when no stay matches.
            if (result is int success && success.Equals(1))
                return;

            // The error is attached to PersonId even when the accommodation code or the date is
            // the part that fails to match. The date appears in the message in the current
            // culture's short date form.
            conn.AddError(this, () => PersonId, $"Accommodation Stay for '{PersonId}' in '{AccommodationCode}' starting on '{EffectDate.ToShortDateString()}' could not be found.");
        }
    }

    public class ResResidentAHStandJournal : BasicBase
    {
        [From(0), Uniq, FK(typeof(ResResident), isNullable: true)]
        public string PersonId { get; set; }
        [From(1), Uniq, FK(typeof(ResAccommodation), isNullable: true)]
        public string AccommodationCode { get; set; }
        [From(2)]
        public DateTime EffectDate { get; set; }
        [From(3), FK(typeof(ResStandingJournal), isNullable: true)]
        public string JournalCode { get; set; }
        [From(4)]
        public decimal JournalRate { get; set; }
        [From(5)]
        public decimal ManualAmount { get; set; }
        /// <summary>
        /// Both checks run after the base validation, and neither depends on the other's result.
        /// </summary>
        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            base.OnValidate(conn, dataCheckerCache);
            ValidateAccomHist(conn);
            ValidateJournalRate(conn);
        }

        /// <summary>
        /// Counts joined ResStandingJournal and ResStandJrnlRates rows where the journal's Code
        /// equals JournalCode and a rate's Amount equals JournalRate; at least one match passes.
        /// Example: a code J1 with rates 10 and 12 accepts a JournalRate of 12 but rejects 11.
        /// ManualAmount plays no part in this check.
        /// </summary>
        private void ValidateJournalRate(Connection conn)
        {
            // The Code parameter is added before Amount to match the order of the two ?
            // placeholders.
            var result = conn.FetchCount(@"SELECT COUNT(*) FROM ResStandingJournal st
                  INNER JOIN ResStandJrnlRates rt ON st.ResStandingJournalUniq = rt.ResStandingJournalUniq
                  WHERE st.Code = ?
                  AND rt.Amount = ?", cmd => cmd.AddParam("Code", JournalCode).AddParam("Amount", JournalRate));

            if (result > 0)
                return;

            conn.AddError(this, () => JournalRate, $"Journal Code {JournalCode} and Rate {JournalRate} is not a valid combination.");
        }

        /// <summary>
        /// Repeats the stay lookup from ResResidentAHBillRateHist.ValidateAccomHist. Changing one
        /// query without the other would let the two record types disagree on what counts as an
        /// existing stay.
        /// </summary>
        private void ValidateAccomHist(Connection conn)
        {
            var result = conn.ExecuteScalar(@"SELECT TOP 1 CAST(1 AS INT) FROM ResResidentAccomHist WHERE PersonUniq = (SELECT TOP 1 PersonUniq FROM Person WHERE PersonId = ?) AND ResAccommodationUniq = (SELECT TOP 1 ResAccommodationUniq FROM ResAccommodation WHERE Code = ?) AND EffectDate = ? ORDER BY PersonUniq, ResAccommodationUniq, EffectDate, StayId",
                cmd => cmd.AddParam("@PersonId", PersonId).AddParam("@AccommodationCode", AccommodationCode).AddParam("@EffectDate", EffectDate));

            if (result is int success && success.Equals(1))
                return;

            conn.AddError(this, () => PersonId, $"Accommodation Stay for '{PersonId}' in '{AccommodationCode}' starting on '{EffectDate.ToShortDateString()}' could not be found.");
        }
    }
}
