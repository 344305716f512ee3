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
    #region PayCostCentreGroup bespoke
    public class PayCostCentreGroup : BasicBase
    {
        [From(0)]
        [Uniq]
        public string Code { get; set; }

        [From(1)]
        public string Description { get; set; }

        public static DataChecker FK { get { return new DataChecker<PayCostCentreGroup>("Unknown <fname> '<value>'"); } }
    }

    #endregion
}
