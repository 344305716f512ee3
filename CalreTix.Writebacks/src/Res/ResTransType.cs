/*
 * Describes a transaction type by a Uniq code, with a ledger account, a GST category and two
 * DbEnum flags; ResBillingRate, ResStandingJournal and ResResident refer to it through
 * FK(typeof(ResTransType)).
 */
using System;

using md.Types;
using md.Library;
using CalreTix.Writebacks.Leg;


namespace CalreTix.Writebacks.Res
{
        public class ResTransType : BasicBase
        {
            [From(0), Uniq]
            public string Code { get; set; }

            [From(1)]
            public string Description { get; set; }

            [From(2), FK(typeof(LegAccount), true)]
            public string LegAccountCode { get; set; }

            /// <summary>
            /// Flags whether this billing code is at
            /// accom level or centre level, for multi-facility billing
            /// </summary>
            [From(3), DbEnum]
            public int? CompanyLevelFlag { get; set; }

            [From(4), FK("TaxGSTCategory", true)]
            public string TaxGSTCategory { get; set; }

            [From(5), DbEnum]
            public int? ReceiptTransaction { get; set; }

            public static DataChecker FK
            {
                get
                {
                    // Each get builds a new checker with the same '<fname>' and '<value>' template
                    // as the other generic checkers here.
                    return new DataChecker<ResTransType>("Unknown <fname> '<value>'");
                }
            }
        }
}
