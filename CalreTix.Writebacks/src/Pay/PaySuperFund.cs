/*
 * Maps ten columns of a fund record: a unique code, a supplier code flagged as a foreign key to
 * suppliers, two pay item codes flagged against PayPayitem, and the transfer format as a database
 * enum.
 */
using System.Data.OleDb;

namespace CalreTix.Writebacks.Pay
{
    public class PaySuperfund : BasicBase
    {
        [From(0)]
        [Uniq]
        public string Code { get; set; }
        [From(1)]
        public string FundName { get; set; }
        [From(2)]
        [FK(typeof(Crd.CrdSupplier), true)]
        public string SupplierCode { get; set; }
        [From(3)]
        [DbEnum(0)]
        public int? TransferFormat { get; set; }
        [From(4)]
        public string MDIFilename { get; set; }
        [From(5)]
        public string EmployerId { get; set; }
        [From(6)]
        public string LocationId { get; set; }
        [From(7)]
        public string PlanId { get; set; }
        [From(8)]
        [FK("PayPayitem", true)]
        public string PayitemSuperSacrificeCode { get; set; }
        [From(9)]
        [FK("PayPayitem", true)]
        public string PayitemSuperDeductionCode { get; set; }

        /// <summary>
        /// Each access builds a new checker carrying an unknown-value message template.
        /// </summary>
        public static DataChecker FK { get { return new DataChecker<PaySuperfund>("Unknown <fname> '<value>'"); } }
    }
}
