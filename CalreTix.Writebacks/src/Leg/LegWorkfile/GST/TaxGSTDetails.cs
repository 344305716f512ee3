/*
 * Maps an import row onto a GST detail line and writes it through _TaxGSTDetailsInsert_WB, linked
 * to the source key the caller passes in. The gross amount (journal plus GST) and the GST amount
 * are both signed by TaxBASTransaction.GetReverseValue. So they follow the same reversal rule and
 * static cache as the transaction itself.
 */
using System;

namespace CalreTix.Writebacks.Leg.LegWorkfile.GST
{
    public class TaxGSTDetails : BasicBase
    {
        [From(0)]
        [FK(typeof(LegAccount), true)]
        public string AccountCode { get; set; }

        [From(1)]
        public decimal Amount { get; set; }

        [From(2)]
        public decimal GSTAmount { get; set; }

        [From(3)]
        public decimal JournalAmount { get; set; }

        [From(4)]
        public string TransactionNote { get; set; }

        [From(5)]
        [FK("TaxGSTCategory", false)]
        public string TaxGSTCode { get; set; }

        [From(6)]
        public string Code { get; set; }

        [From(7)]
        public string Description { get; set; }

        [From(9)]
        public string? GroupNotes { get; set; }

        [From(10)]
        public string? Reference1 { get; set; }

        [From(11)]
        public string? Reference2 { get; set; }

        /// <summary>
        /// This column-12 type code decides the sign of both amounts written by Insert.
        /// </summary>
        [From(12)]
        [FK("TaxBasTransactionType", true)]

        public string TaxBasTransactionTypeCode { get; set; }

        /// <summary>
        /// Column 8 is the same column that TaxBASTransaction maps to EffectDate.
        /// </summary>
        [From(8)]
        public DateTime PostedDate { get; set; }

        /// <summary>
        /// Gross (journal plus GST) and GST are both signed by the transaction type's reversal
        /// rule.
        /// </summary>
        public void Insert(Connection conn, string taxBasTransactionEntryUniq)
        {
            // For example, journal 100 and GST 10 on a type whose GSTProcessId is 0 give amount
            // -110 and GST -10. When the first lookup caches the type, the second call reads it
            // from the cache.
            var amount = TaxBASTransaction.GetReverseValue(conn, TaxBasTransactionTypeCode, JournalAmount + GSTAmount);
            var gstAmount = TaxBASTransaction.GetReverseValue(conn, TaxBasTransactionTypeCode, GSTAmount);

            // Parameter names here have no @ prefix, and the scalar the procedure returns is not
            // kept.
            conn.ExecuteScalarProc("_TaxGSTDetailsInsert_WB", cmd => cmd.AddParam("SourceUniq", taxBasTransactionEntryUniq)
                                                                        .AddParam("Amount", amount)
                                                                        .AddParam("GSTAmount", gstAmount)
                                                                        .AddParam("PostedDate", PostedDate)
                                                                        .AddParam("TaxGSTCode", TaxGSTCode)
                                                                        .AddParam("AccountCode", AccountCode)
                                                                        );
        }
    }
}
