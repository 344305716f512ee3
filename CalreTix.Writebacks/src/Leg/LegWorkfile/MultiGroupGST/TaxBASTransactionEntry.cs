/*
 * Writes one tax BAS transaction entry row, then its GST details row under the entry's new key.
 * TaxBasTransactionUniq must be set before Insert, and LegWorkfileEntry in this namespace sets it
 * from TaxBASTransaction.Insert. With a zero Amount, nothing is written.
 */
using System;

namespace CalreTix.Writebacks.Leg.LegWorkfile.MultiGroupGST
{
    public class TaxBASTransactionEntry : BasicBase
    {
        [Inner]
        public TaxGSTDetails TaxGSTDetails { get; set; }

        public string TaxBasTransactionEntryUniq { get; set; }

        public string TaxBasTransactionUniq { get; set; }

		[From(5)]
        [FK("TaxGSTCategory", true)]
        public string TaxGSTCode { get; set; }

        [From(14)]
        [FK(typeof(LegAccount), true)]
        public string LegAccountCodeBank { get; set; }

        [From(15)]
        [FK(typeof(LegAccount), true)]
        public string LegAccountCodeGst { get; set; }

        [From(0)]
        [FK(typeof(LegAccount), true)]
        public string LegAccountCodeIncExp { get; set; }

		[From(1)]
        public decimal Amount { get; set; }

		[From(12)]
        [FK("TaxBasTransactionType", true)]
        public string TaxBasTransactionTypeCode { get; set; }

		[From(2)]
        public decimal GSTAmount { get; set; }

		[From(3)]
        public decimal JournalAmount { get; set; }

        [From(13)]
        public decimal BankAmount { get; set; }

        public void Insert(Connection conn)
        {
            // A zero Amount skips both the entry and its TaxGSTDetails. The test is on Amount,
            // although the value sent is Journal plus GST.
            if (Amount == 0) return;

            // The same sign rule and cache as the transaction header apply, so the header and its
            // entries for one type are reversed together.
            var amount = TaxBASTransaction.GetReverseValue(conn, TaxBasTransactionTypeCode, JournalAmount + GSTAmount);

            var result = conn.ExecuteScalarProc(this.GetStandardProcName(), cmd => cmd.AddParam("@TaxBasTransactionUniq", TaxBasTransactionUniq)
                                                                                         .AddParam("@TaxGSTCode", TaxGSTCode)
                                                                                     	 .AddParam("@LegAccountCodeBank", LegAccountCodeBank)
                                                                                         .AddParam("@LegAccountCodeGst", LegAccountCodeGst)
                                                                                         .AddParam("@LegAccountCodeIncExp", LegAccountCodeIncExp)
                                                                                         .AddParam("@Amount", amount)
                                                                                         );

            TaxBasTransactionEntryUniq = Convert.ToString(result);
            // The details are inserted only after the entry key is known, because they are
            // attached to that key.
            TaxGSTDetails.Insert(conn, TaxBasTransactionEntryUniq);
        }
    }
}
