using System;

using md.Types;
using md.Library;


namespace CalreTix.Writebacks.Res
{
    /// <summary>
    /// Resident billing rates
    /// </summary>
    public class ResBillingRate : BasicBase
    {
        /// <summary>
        /// Unique key for the rate; other records refer to a rate by this code.
        /// </summary>
        [From(0), Uniq]
        public string Code { get; set; }

        [From(1)]
        public string Description { get; set; }

        /// <summary>
        /// If the resident has transferred in / out during a charge period, do they change all gets charged or
        /// partial. 
        /// </summary>
        [From(2), DbEnum]
        public int? ChargePartial { get; set; }

        /// <summary>
        /// Whether the non-billable days count as 'away - no charge' or 'away - charge'
        /// </summary>
        [From(3), DbEnum]
        public int? ChargeLeave { get; set; }

        [From(4), DbEnum]
        public int? PeriodType { get; set; }

        /// <summary>
        /// Every billing rate posts through a transaction type, which must already exist.
        /// </summary>
        [From(5), FK(typeof(ResTransType), true)]
        public string ResTransTypeCode { get; set; }

        [From(6)]
        public string ReportDescription { get; set; }

        /// <summary>
        /// Optional restriction of the rate to one accommodation, checked against existing
        /// accommodation codes.
        /// </summary>
        [From(7), FK(typeof(ResAccommodation), true)]
        public string LimitToAccommodationCode { get; set; }

        // Add to History
        [Inner]
        public ResBillingRateHist ResBillingRateHist { get; set; }

        /// <summary>
        /// Lookup used when other records name a billing rate; the message shows the field name and
        /// the value that did not match.
        /// </summary>
        public static DataChecker FK
        {
            get
            {
                return new DataChecker<ResBillingRate>("Unknown <fname> '<value>'");
            }
        }
    }

    public class ResBillingRateHist : BasicBase
    {
        /// <summary>
        /// Column numbers carry on from the outer ResBillingRate row, because both are read from
        /// the same input line.
        /// </summary>
        [From(8)]
        public DateTime? EffectDate { get; set; }

        [From(9)]
        public decimal? Amount { get; set; }
    }

}
