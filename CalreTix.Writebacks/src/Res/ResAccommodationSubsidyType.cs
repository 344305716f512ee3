/*
 * Links an accommodation and a subsidy type to four ledger accounts for accrual, clearing, income
 * and income adjustment, with AccommodationCode as the Uniq field.
 */
using md.Library;
using CalreTix.Writebacks.Leg;

namespace CalreTix.Writebacks.Res
{
    public class ResAccommodationSubsidyType : BasicBase
    {
        [From(0), FK(typeof(ResAccommodation), true), Uniq]
        public string AccommodationCode { get; set; }

        /// <summary>
        /// SubsidyType is the only FK here given without the second true argument.
        /// </summary>
        [From(1), FK("ResSubsidyType")]
        public string SubsidyType { get; set; }

        [From(2), FK(typeof(LegAccount), true)]
        public string LegAccountAccrual { get; set; }

        [From(3), FK(typeof(LegAccount), true)]
        public string LegAccountClearing { get; set; }

        [From(4), FK(typeof(LegAccount), true)]
        public string LegAccountIncome { get; set; }

        [From(5), FK(typeof(LegAccount), true)]
        public string LegAccountIncomeAdjust { get; set; }
    }
}
