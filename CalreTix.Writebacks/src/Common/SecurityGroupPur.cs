/*
 * Describes a purchasing security group keyed by Code. It holds a Windows group, create, authorise
 * and print flags, and three decimal budget limits: per purchase order, per supplier per month and
 * per month. The FK checker is typed on this class.
 */
using md.Types;

namespace CalreTix.Writebacks.Common
{
    public class SecurityGroupPur : BasicBase
    {
        [From(0)]
        [Uniq]
        public string Code { get; set; }

        [From(1)]
        public string Description { get; set; }

        [From(2)]
        public string WindowsGroup { get; set; }

        /// <summary>
        /// The parent is declared as a foreign key to SecurityGroup rather than to
        /// SecurityGroupPur.
        /// </summary>
        [From(3)]
        [FK(typeof(SecurityGroup), IsDynamicFK = true)]
        public string ParentSecurityGroup { get; set; }

        [From(4)]
        public bool CanCreate { get; set; }

        [From(5)]
        public bool CanAuthorise { get; set; }

        [From(6)]
        public bool CanPrint { get; set; }

        [From(7)]
        public decimal BudgetByPurchaseOrder { get; set; }

        [From(8)]
        public decimal BudgetBySupplierByMonth { get; set; }

        [From(9)]
        public decimal BudgetByMonth { get; set; }

        public static DataChecker FK
        {
            get { return new DataChecker<SecurityGroupPur>("Unknown <fname> '<value>'"); }
        }
    }
}
