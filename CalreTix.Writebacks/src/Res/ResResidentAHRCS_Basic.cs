/*
 * Holds one resident's accommodation deposit terms as of an effective date, read from source
 * columns 0 to 22 and split across two objects. The outer class takes columns 0 to 14: the
 * resident, accommodation and location links plus the deposit, lump sum, retention and interest
 * figures. The inner record marked Inner takes columns 15 to 22, holding the optional deposit
 * dates and the termination interest values.
 */
using System;

namespace CalreTix.Writebacks.Res
{
    public class ResResidentAHRCS_Basic : BasicBase
    {
        [From(0), FK(typeof(Person_Resident), true)]
        public string PersonCode { get; set; }

        [From(1), FK(typeof(ResAccommodation), true)]
        public string ResAccommodationCode { get; set; }

        [From(2)]
        public DateTime EffectDate { get; set; }

        [From(3), DbEnum(0)]
        public int DepositAgreementType { get; set; }

        [From(4), FK(typeof(ResLocation), true)]
        public string ResLocationCode { get; set; }

        [From(5)]
        public decimal DepositAmount { get; set; }

        [From(6)]
        public decimal LumpSumAmount { get; set; }

        [From(7)]
        public decimal DepositInterestRate { get; set; }

        [From(8)]
        public decimal RetentionValue { get; set; }

        [From(9)]
        public int RetentionCount { get; set; }

        [From(10)]
        public int MinimumRetentions { get; set; }

        [From(11), DbEnum(0)]
        public int InterestChargedTo { get; set; }

        [From(12)]
        public decimal UnpaidFeeInterestRate { get; set; }

        [From(13), DbEnum(0)]
        public int InterestCalcOption { get; set; }

        [From(14)]
        public decimal InterestCap { get; set; }
        
        /// <summary>
        /// Its From numbers continue at 15 after the outer class's last column, 14, so the two
        /// objects together cover one contiguous row; a new outer column must not reuse 15 to 22.
        /// </summary>
        [Inner]
        public ResResidentAccomHist_Simple ResResidentAH { get; set; }
    }

    public class ResResidentAccomHist_Simple : BasicBase
    {
        [From(15)]
        public DateTime? BondRetentionStart { get; set; }

        [From(16)]
        public DateTime? DepositTermDate { get; set; }

        [From(17)]
        public DateTime? DepositInterestStart { get; set; }

        [From(18)]
        public DateTime? NotificationDate { get; set; }

        [From(19)]
        public decimal StandardTerminationInterest { get; set; }

        [From(20)]
        public DateTime? HigherTerminationInterestStart { get; set; }

        [From(21)]
        public decimal HigherTerminationInterest { get; set; }

        [From(22)]
        public DateTime? DepositRefundDate { get; set; }
    }
}
