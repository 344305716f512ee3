/*
 * Writes a tax BAS transaction header through its standard stored procedure and keeps the returned
 * key in TaxBasTransactionUniq. The amount sent is JournalAmount plus GSTAmount, passed through
 * GetReverseValue, which negates it when the transaction type's GSTProcessId is 0. That lookup
 * result is cached statically by lower-cased type code and shared with TaxBASTransactionEntry, so
 * a type is queried again only while no int id has been found for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CalreTix.Writebacks.Leg.LegWorkfile.MultiGroupGST
{
    public class TaxBASTransaction : BasicBase
    {
        /// <summary>
        /// Maps a lower-cased type code to whether its amounts are negated. The cache is static, so
        /// it lasts across instances and connections.
        /// </summary>
        private static Dictionary<string, bool> s_cachedReverseBools = new Dictionary<string, bool>();

        public string TaxBasTransactionUniq { get; set; }

        [From(12)]
        [FK("TaxBasTransactionType", true)]
        public string TaxBasTransactionTypeCode { get; set; }

        [From(10)]
        public string? Reference1 { get; set; }

        [From(11)]
        public string? Reference2 { get; set; }

        [From(7)]
        public string Description { get; set; }

        [From(17)]
        public DateTime EffectDate { get; set; }

        [From(1)]
        public decimal Amount { get; set; }

        [From(2)]
        public decimal GSTAmount { get; set; }

        [From(3)]
        public decimal JournalAmount { get; set; }

        [From(13)]
        public decimal BankAmount { get; set; }

        public void Insert(Connection conn, string legWorkfileGroupUniq)
        {
            // Example: with Journal 100 and GST 10, the amount is 110. It is sent as -110 when the
            // type's GSTProcessId is 0.
            var amount = GetReverseValue(conn, TaxBasTransactionTypeCode, JournalAmount + GSTAmount);

            var result = conn.ExecuteScalarProc(this.GetStandardProcName(), cmd => cmd.AddParam("@TaxBasTransactionTypeCode", TaxBasTransactionTypeCode)
                                                                                         .AddParam("@Reference1", Reference1)
                                                                                         .AddParam("@Reference2", Reference2)
                                                                                         .AddParam("@Description", Description)
                                                                                         .AddParam("@EffectDate", EffectDate)
                                                                                         .AddParam("@Amount", amount)
                                                                                         );

            TaxBasTransactionUniq = Convert.ToString(result);
        }

        /// <summary>
        /// taxBasTransactionType must be non-null, because it is lower-cased before the lookup.
        /// </summary>
        public static decimal GetReverseValue(Connection conn, string taxBasTransactionType, decimal amount)
        {
            var doReverse = false;
            // The keys are lower-cased, so type codes differing only in case share one cached
            // answer.
            if (s_cachedReverseBools.Keys.Contains(taxBasTransactionType.ToLower()))
                doReverse = s_cachedReverseBools[taxBasTransactionType.ToLower()];
            else
            {
                var rows = conn.ExecuteReader("SELECT GSTProcessId FROM TaxBASTransactionType WHERE Code = ?", cmd => cmd.AddParam("@TaxBasTransactionTypeCode", taxBasTransactionType));
                // When no row matches, or GSTProcessId is not an int, doReverse stays false and
                // nothing is cached. The amount is then returned unchanged and the query runs
                // again on the next call.
                if (rows.GetLength(0) > 0)
                {
                    if (rows[0][0] is int gstProcessId)
                    {
                        // Only an id of 0 reverses the sign; any other id keeps it.
                        doReverse = gstProcessId == 0;
                        s_cachedReverseBools.Add(taxBasTransactionType.ToLower(), doReverse);
                    }
                }
            }
            return Rev(amount, doReverse);
        }

        private static decimal Rev(decimal val, bool reverse)
        {
            return reverse ? -1m * val : val;
        }
    }
}
