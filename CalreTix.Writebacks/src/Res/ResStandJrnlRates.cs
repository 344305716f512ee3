/*
 * Holds one journal rate amount and its description at From(5) and From(6), embedded by
 * ResStandingJournal.
 */
using md.Types;
using md.Library;


namespace CalreTix.Writebacks.Res
{
        public class ResStandJrnlRates : BasicBase
        {
            [From(5)]
            public decimal Amount { get; set; }

            [From(6)]
            public string RateDescription { get; set; }
        }
}
