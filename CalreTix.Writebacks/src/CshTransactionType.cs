/*
 * Describes a cash transaction type record as twelve properties, each tagged with a From position
 * from 0 to 11. Every int? field is marked DbEnum, and six string fields are marked FK, either to
 * another type or to a table named by string.
 */
using CalreTix.Writebacks.Leg;
using CalreTix.Writebacks.Res;

namespace CalreTix.Writebacks
{
    public class CshTransactionType : BasicBase
    {

        /// <summary>
        /// Code is the only property here marked Uniq.
        /// </summary>
        [From(0), Uniq]
        public string Code { get; set; }


        [From(1)]
        public string Description { get; set; }


        [From(2)]
        public string ReceiptDescription { get; set; }


        [From(3), DbEnum]
        public int? TransactionType { get; set; }


        [From(4), FK(typeof(PayBankAccount), true)]
        public string BankAccountCode { get; set; }


        [From(5), FK(typeof(LegAccount), true)]
        public string LegAccountCode { get; set; }


        [From(6), FK("CrdDissection", true)]
        public string DissectionCode { get; set; }


        [From(7), FK(typeof(ResTransType), true)]
        public string ResTransTypeCode { get; set; }


        [From(8), DbEnum]
        public int? ResidentAccountType { get; set; }


        [From(9), DbEnum]
        public int? PrintReceipt { get; set; }


        [From(10), FK("TaxGSTCategory", true)]
        public string GSTCategoryCode { get; set; }


        /// <summary>
        /// LegAccountCode and LegAccountCodeGST both reference LegAccount.
        /// </summary>
        [From(11), FK(typeof(LegAccount), true)]
        public string LegAccountCodeGST { get; set; }        
    }

}
