/*
 * Holds a cost-centre group as a unique Code plus a Description. Its static FK property builds a
 * fresh DataChecker<PayCostCentreGroup> on each read, using the same unknown-value message as
 * PayCostCentre.
 */
using md.Types;

using CalreTix.Writebacks.Pay;
using CalreTix.Writebacks.Leg;
using CalreTix.Writebacks.Crd;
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
