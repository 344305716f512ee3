/*
 * Row shape for PayClassification: a unique Code, links to an award and two pay items, and numeric
 * limits and rates split by full-time, part-time, casual and contract. The class adds no
 * validation of its own. Its attributes carry the From indexes, uniqueness, DbEnum flags and
 * foreign-key references. The award and pay item targets are given as table-name strings rather
 * than types.
 */
namespace CalreTix.Writebacks.Pay
{
    public class PayClassification : BasicBase
    {
        [From(0), Uniq]
        public string Code { get; set; }
        [From(1)]
        public string Description { get; set; }
        [From(2), FK("PayAward", true)]
        public string AwardCode { get; set; }
        [From(3), FK("PayPayitem", true)]
        public string PayitemBase { get; set; }
        [From(4), FK("PayPayitem", true)]
        public string PayitemCasualBase { get; set; }
        [From(5)]
        public decimal CasualSuperLoading { get; set; }
        [From(6)]
        public int MaxExperienceLevel { get; set; }
        [From(7)]
        public decimal ExpHoursPerLevelFulltime { get; set; }
        [From(8)]
        public decimal ExpHoursPerLevelParttime { get; set; }
        [From(9)]
        public decimal ExpHoursPerLevelCasual { get; set; }
        [From(10)]
        public decimal ExpHoursPerLevelContract { get; set; }
        [From(11)]
        public int MaxLeaveInterval { get; set; }
        [From(12)]
        public int MaxExperienceInterval { get; set; }
        [From(13)]
        public decimal TermPercentageFulltime { get; set; }
        [From(14)]
        public decimal TermPercentageParttime { get; set; }
        [From(15)]
        public decimal TermPercentageCasual { get; set; }
        [From(16)]
        public decimal TermPercentageContract { get; set; }
        [From(17), DbEnum(0)]
        public int CostingRuleFlag { get; set; }
        [From(18), DbEnum(0)]
        public int SelectorFlag { get; set; }
        [From(19)]
        public decimal SplitShiftMin { get; set; }
        [From(20)]
        public decimal SplitShiftMax { get; set; }
        [From(21)]
        public decimal InChargeMin { get; set; }
        [From(22)]
        public decimal InChargeMax { get; set; }

        /// <summary>
        /// Each read builds a new DataChecker&lt;PayClassification&gt;, whose message template
        /// holds &lt;fname&gt; and &lt;value&gt; placeholders.
        /// </summary>
        public static DataChecker FK
        {
            get
            {
                return new DataChecker<PayClassification>("Unknown <fname> '<value>'");
            }
        }
    }
}
