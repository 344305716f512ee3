/*
 * Carries the rate history part of a ResRCSClass record: its From positions 4 to 10 continue after
 * the parent's 0 to 3, adding an effect date, two ResTransType codes, subsidy amounts and hourly
 * rate figures.
 */
using System;

namespace CalreTix.Writebacks.Res
{
    public class ResRCSClassRateHist : BasicBase
    {
        [From(4)]
        public DateTime EffectDate { get; set; }
        [From(5), FK(typeof(ResTransType), true)]
        public string ResTransactionType { get; set; }
        [From(6)]
        public decimal MaxSubsidy { get; set; }
        [From(7)]
        public decimal Conditional { get; set; }
        [From(8), FK(typeof(ResTransType), true)]
        public string ResTransTypeProvisional { get; set; }
        [From(9)]
        public decimal HoursPerDay { get; set; }
        [From(10)]
        public decimal DollarsPerHour { get; set; }
    }
}
