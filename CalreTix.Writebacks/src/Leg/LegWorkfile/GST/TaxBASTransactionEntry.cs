/*
 * Holds one GST BAS transaction entry and writes it through a stored procedure. Insert first turns
 * JournalAmount into a signed amount using TaxBASTransaction.GetReverseValue. It then runs three
 * separate lookups, keyed on TaxBasTransactionTypeCode, to find the bank, GST and income/expense
 * full account codes. Finally it calls the standard procedure with those codes and the parent key,
 * and keeps the returned key. TaxBasTransactionUniq and TaxBasTransactionTypeCode must be set
 * before Insert is called.
 */
using System;

namespace CalreTix.Writebacks.Leg.LegWorkfile.GST
{
    public class TaxBASTransactionEntry : BasicBase
    {
        /// <summary>
        /// Set only by Insert, from the procedure's scalar result; it stays unset if Insert is
        /// never called.
        /// </summary>
        public string TaxBasTransactionEntryUniq { get; set; }

        public string TaxBasTransactionUniq { get; set; }

        [From(5)]
        [FK("TaxGSTCategory", true)]
        public string TaxGSTCode { get; set; }

        [From(1)]
        public decimal Amount { get; set; }

        [From(12)]
        [FK("TaxBasTransactionType", true)]
        public string TaxBasTransactionTypeCode { get; set; }

        [From(2)]
        public decimal GSTAmount { get; set; }

        [From(3)]
        public decimal JournalAmount { get; set; }

        /// <summary>
        /// Unlike the multi-group version, the bank, GST and income/expense account codes are
        /// looked up from the transaction type rather than taken from the input.
        /// </summary>
        public void Insert(Connection conn)
        {
            // Each code starts as null and is filled by its own query, so one missing link does
            // not stop the other two from being found.
            var legAccountCodeBank = (string?)null;
            var legAccountCodeGst = (string?)null;
            var legAccountCodeIncExp = (string?)null;

            // Only the journal amount is signed here. The GST part is not added to it.
            var amount = TaxBASTransaction.GetReverseValue(conn, TaxBasTransactionTypeCode, JournalAmount);

            // If the type has no linked account, or the account code is not a string, the code
            // stays null and is passed as null.
            var rows = conn.ExecuteReader("SELECT TOP 1 FullAccountCode FROM LegAccount WHERE LegAccountUniq = (SELECT legaccountuniqBank FROM TaxBasTransactionType WHERE Code = ?)", cmd => cmd.AddParam("@TaxBasTransationTypeCode", TaxBasTransactionTypeCode));
            // GetLength(0) is the row count; TOP 1 caps it at one row, and an unmatched type code
            // gives zero rows.
            if (rows.GetLength(0) > 0)
            {
                if (rows[0][0] is string)
                    legAccountCodeBank = (string)rows[0][0]!;
            }

            // Reusing rows is fine because the bank code has already been copied out; this query
            // reads the legaccountuniqGst column the same way.
            rows = conn.ExecuteReader("SELECT TOP 1 FullAccountCode FROM LegAccount WHERE LegAccountUniq = (SELECT legaccountuniqGst FROM TaxBasTransactionType WHERE Code = ?)", cmd => cmd.AddParam("@TaxBasTransationTypeCode", TaxBasTransactionTypeCode));
            if (rows.GetLength(0) > 0)
            {
                if (rows[0][0] is string)
                    legAccountCodeGst = (string)rows[0][0]!;
            }

            // Same pattern again, this time for the income/expense account linked to the type.
            rows = conn.ExecuteReader("SELECT TOP 1 FullAccountCode FROM LegAccount WHERE LegAccountUniq = (SELECT legaccountuniqIncExp FROM TaxBasTransactionType WHERE Code = ?)", cmd => cmd.AddParam("@TaxBasTransationTypeCode", TaxBasTransactionTypeCode));
            if (rows.GetLength(0) > 0)
            {
                if (rows[0][0] is string)
                    legAccountCodeIncExp = (string)rows[0][0]!;
            }

            // Any mix of the three account codes may be null here.
            var result = conn.ExecuteScalarProc(this.GetStandardProcName(), cmd => cmd.AddParam("@TaxBasTransactionUniq", TaxBasTransactionUniq)
                                                                                     .AddParam("@TaxGSTCode", TaxGSTCode)
                                                                                     .AddParam("@LegAccountCodeBank", legAccountCodeBank)
                                                                                     .AddParam("@LegAccountCodeGst", legAccountCodeGst)
                                                                                     .AddParam("@LegAccountCodeIncExp", legAccountCodeIncExp)
                                                                                     .AddParam("@Amount", amount)
                                                                                     );

            // Convert.ToString turns a null result into an empty string rather than null.
            TaxBasTransactionEntryUniq = Convert.ToString(result);
        }
    }
}
