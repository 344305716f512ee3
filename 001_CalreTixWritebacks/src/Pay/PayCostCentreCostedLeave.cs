using md.Types;
using md.Engine;

using CalreTix.Writebacks.Ext;
using CalreTix.Writebacks.Pay;
using CalreTix.Writebacks.Leg;
using CalreTix.Writebacks.Crd;
using CalreTix.Writebacks.Crm;
using CalreTix.Writebacks.Cln;
using CalreTix.Writebacks.Flt;
using CalreTix.Writebacks.Dco;
using CalreTix.Writebacks.Jbm;
using CalreTix.Writebacks.Pmg;
using CalreTix.Writebacks.Jbs;
using CalreTix.Writebacks.Sec;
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
