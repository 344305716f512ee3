/*
 * Links a cost centre and a leave type to a debit and a credit ledger account, all four held as
 * codes with FK attributes. Unlike the cost-centre and group classes, it has no Uniq property and
 * no static FK checker.
 */
using md.Types;

using CalreTix.Writebacks.Pay;
using CalreTix.Writebacks.Leg;
using CalreTix.Writebacks.Crd;
using md.Library;
using CalreTix.Writebacks.Common;

namespace CalreTix.Writebacks.Pay
{
    #region PayCostCentreCostedLeave bespoke
    public class PayCostCentreCostedLeave : BasicBase
    {
        [From(0)]
        [FK(typeof(PayCostCentre), true)]
        public string CostCentreCode { get; set; }

        [From(1)]
        [FK("PayLeaveType", true)]
        public string LeaveTypeCode { get; set; }

        [From(2)]
        [FK(typeof(LegAccount), true)]
        public string DebitAccountCode { get; set; }

        [From(3)]
        [FK(typeof(LegAccount), true)]
        public string CreditAccountCode { get; set; }
    }

    #endregion
}
