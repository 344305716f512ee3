/*
 * Links a clearing house fund to a superfund with its clearing house ID, reading three positional
 * columns and checking both codes as foreign keys.
 */
using System.Linq.Expressions;

namespace CalreTix.Writebacks.Pay
{
    public class PayClearingHouseFundSuperLink : BasicBase
    {
        [From(0)]
        [FK( typeof(PayClearingHouseFund), true )]
        public string PayClearingHouseFundCode { get; set; }

        [From(1)]
        [FK( typeof(PaySuperfund), true )]
        public string PaySuperFund { get; set; }

        [From(2)]
        public string ClearingHouseID { get; set; }
    }
}
