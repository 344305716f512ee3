/*
 * Row shape for PayAgeExpTable records: a unique Code, a DbEnum type flag, a dated rate with its
 * description and starting value, and a link to another row. The static FK property returns a new
 * DataChecker<PayAgeExpTable> on each read.
 */
using System;

namespace CalreTix.Writebacks.Pay
{
    public class PayAgeExpTable : BasicBase
    {
        [From(0), Uniq]
        public string Code { get; set; }
        [From(1), DbEnum(0)]
        public int TypeFlag { get; set; }
        [From(2)]
        public string Description { get; set; }
        [From(3)]
        public DateTime EffectiveDate { get; set; }
        [From(4)]
        public string RateDescription { get; set; }
        [From(5)]
        public int ValidFrom { get; set; }
        [From(6)]
        public decimal Rate { get; set; }
        /// <summary>
        /// Refers to another row of this same table by code, so rows here can point at each other.
        /// </summary>
        [From(7), FK(typeof(PayAgeExpTable), true)]
        public string AgeExpTableLink { get; set; }

        public static DataChecker FK
        {
            get
            {
                return new DataChecker<PayAgeExpTable>("Unknown <fname> '<value>'");
            }
        }
    }
}
