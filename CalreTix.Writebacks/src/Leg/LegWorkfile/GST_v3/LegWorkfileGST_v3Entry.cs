/*
 * Represents one line of the v3 GST workfile import, with extra columns for GST amount, amount
 * including GST, GST category and GST account. OnValidate runs the base checks, then the
 * posting-account checks for both account codes. It then checks the configured GST account for
 * categories G6, G10 and G00 and ends with the two-decimal amount checks. All problems are
 * collected as errors. Insert sends the GST columns through a callback to the stored procedure set
 * in the constructor.
 */
using CalreTix.Common;
using CalreTix.Writebacks.Base.Attributes;
using md.Types;
using System;
using System.Collections.Generic;
using System.Data;

namespace CalreTix.Writebacks.Leg.LegWorkfile.GST_v3
{
    public class LegWorkfileGST_v3Entry : LegWorkfileEntryBase, IEntry<LegWorkfileGST_v3Entry>
    {
        [From(0), FK(typeof(Leg.LegAccount), true)]
        public override string AccountCode { get; set; }

        [From(1)]
        public override decimal Amount { get; set; }

        [From(4)]
        public override string TransactionNote { get; set; }

        [From(6)]
        public override string Code { get; set; }

        [From(7)]
        public override string Description { get; set; }

        [From(8)]
        public override DateTime TransactionDate { get; set; }

        [From(9)]
        public override string GroupNotes { get; set; }

        [From(10)]
        public override string Reference1 { get; set; }

        [From(11)]
        public override string Reference2 { get; set; }

        /// <summary>
        /// Positions 13 and 14 are not mapped by this class; the next From position used after 12
        /// is 15.
        /// </summary>
        [From(12)]
        public override string TaxBASTransType { get; set; }

        [From(2)]
        public decimal GSTAmount { get; set; }

        [From(3)]
        public decimal AmountIncGST { get; set; }

        /// <summary>
        /// Carries no FK attribute. It decides whether the G6/G10/G00 account rule applies and is
        /// passed to the insert.
        /// </summary>
        [From(5)]
        public string TaxGSTCategoryCode { get; set; }

        /// <summary>
        /// Checked twice: by this FK attribute and by the posting-account rule in ValidateAccounts.
        /// </summary>
        [From(15), FK(typeof(Leg.LegAccount), true)]
        public string GSTAccountCode { get; set; }

        public LegWorkfileGST_v3Entry() : base()
        {
            // Points the base insert at the v3 entry stored procedure.
            ProcName = "_LegWorkfileGST_v3EntryInsert_WB";
        }

        protected override decimal GetAmount()
        {
            // The base class takes Amount as the entry's amount. The group's zero-sum check totals
            // AmountIncGST instead.
            return Amount;
        }

        protected override void OnValidate(Connection conn, Dictionary<System.Reflection.PropertyInfo, DataChecker> dataCheckerCache)
        {
            base.OnValidate(conn, dataCheckerCache);
            // Validate that the account exists in the LegAccount table.
            ValidateAccounts(conn);

            // Runs regardless of earlier failures, so a single bad account can appear in more than
            // one error.
            ValidateAccountWhenGST(conn);

            ValidateAmount(conn);
        }

        private void ValidateAmount(Connection conn)
        {
            // For example, 7.005 rounds to 7.00 under the default midpoint rule and is reported,
            // while 7.01 passes.
            if (Amount != Math.Round(Amount, 2)) Writebacks.AddError(conn, this, () => Amount, "The Amount is not rounded to 2 decimal places.");
            if (GSTAmount != Math.Round(GSTAmount, 2)) Writebacks.AddError(conn, this, () => GSTAmount, "The GST Amount is not rounded to 2 decimal places.");
            if (AmountIncGST != Math.Round(AmountIncGST, 2)) Writebacks.AddError(conn, this, () => AmountIncGST, "The Amount Including GST is not rounded to 2 decimal places.");
        }

        private void ValidateAccounts(Connection conn)
        {
            // The source and GST codes are checked one at a time, so each error names its own
            // property.
            ValidateAccountCode(conn, () => AccountCode);
            ValidateAccountCode(conn, () => GSTAccountCode);
        }

        private void ValidateAccountCode(Connection conn, System.Linq.Expressions.Expression<Func<string>> getMethod)
        {
            // The AccountType = 0 filter means a code that exists with another account type is
            // reported as not a posting account.
            Leg.LegAccount.FK.Change("<pname> '<value>' is not a Posting Account", "AND AccountType = 0").Check(conn, this, getMethod, true);
        }

        /// <summary>
        /// Does nothing unless the category is G6, G10 or G00. It then requires a GST account and
        /// compares it with the account the database configures for the source account's company.
        /// </summary>
        private void ValidateAccountWhenGST(Connection conn)
        {
            if (!string.IsNullOrEmpty(TaxGSTCategoryCode) && Is.Item(TaxGSTCategoryCode).In("G6", "G10", "G00"))
            {
                // With no GST account, the error goes on GSTAccountCode and no query runs.
                if (string.IsNullOrEmpty(GSTAccountCode))
                {
                    Writebacks.AddError(conn, this, () => GSTAccountCode, "When GST is set to G6, G10, or G00 then the GST Account must be set.");
                }
                else
                {
                    // The query reads the chosen column on the source account's LegCompany. When
                    // that resolves to no account, it falls back to the company's TaxABNDetails
                    // row. Both ? placeholders take the source code, in order.
                    try
                    {
                        // Only two column names are possible: G6 maps to LegAccountUniqGSTSS, and
                        // G10 and G00 map to LegAccountUniqGSTAcq. This keeps the formatted SQL
                        // limited to known text.
                        string columnName = Is.Item(TaxGSTCategoryCode).In("G6") ? "LegAccountUniqGSTSS" : "LegAccountUniqGSTAcq";
                        // Get the GST account based on the source account's company and the tax code selected.
                        object[][] result = conn.ExecuteReader(string.Format(
                                                   @"SELECT COALESCE(
                                                       (SELECT FullAccountCode FROM LegAccount WHERE LegAccountUniq = 
                                                        (SELECT {0} FROM LegCompany WHERE LegCompanyUniq = 
                                                            (SELECT LegCompanyUniq FROM LegAccount WHERE FullAccountCode = ?)
                                                        ))
                                                    ,
                                                       (SELECT FullAccountCode FROM LegAccount WHERE LegAccountUniq = 
                                                        (SELECT {0} FROM TaxABNDetails WHERE TaxABNDetailsUniq = 
                                                             (SELECT TaxABNDetailsUniq FROM LegCompany WHERE LegCompanyUniq = 
                                                                 (SELECT LegCompanyUniq FROM LegAccount WHERE FullAccountCode = ?)
                                                             )
                                                        ))
                                                    )", columnName),
                                          cmd => cmd.AddParam("@SourceAccountCode", AccountCode)
                                                       .AddParam("@SourceAccountCode", AccountCode));

                        // If the reader returns no row, or a row with no columns, no error is
                        // added here.
                        if (result != null && result.Length >= 1 && result[0].Length >= 1)
                        {
                            // If there is an account we need to check that the GST account for the source account correlates to the tax code in the record.
                            string expectedGSTAccountCode = result[0][0] as string;
                            // The as string cast gives null for a database NULL, which is reported
                            // as an undeterminable account.
                            if (string.IsNullOrEmpty(expectedGSTAccountCode))
                            {
                                // Shouldn't happen, there should always be an account there, but its a valid failure case
                                Writebacks.AddError(conn, this, () => AccountCode, "The correct GST Account to use with the source Account cannot be determined. This might indicate an incorrect or incomplete database setup.");
                            }
                            else if (expectedGSTAccountCode != GSTAccountCode)
                            {
                                // Failed to match the expected GST account.
                                Writebacks.AddError(conn, this, () => AccountCode, $"The correct GST Account to use with the source Account '{AccountCode}' and GST code '{TaxGSTCategoryCode}' is '{expectedGSTAccountCode}'.");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception from the query or comparison becomes an error on
                        // AccountCode that carries only its message.
                        Writebacks.AddError(conn, this, () => AccountCode, $"The following exception occurred: {ex.Message}");
                    }
                }
            }
        }

        public override string Insert(Connection conn, string legWorkfileUniq, string legWorkfileGroupUniq, string taxBASTransactionUniq, Action<IDbCommand> addParams = null)
        {
            // Supplies the GST amount, the amount including GST, the category code and the GST
            // account as extra stored procedure parameters.
            return base.Insert(conn, legWorkfileUniq, legWorkfileGroupUniq, taxBASTransactionUniq,
                                               cmd => cmd.AddParam("@GSTAmount", GSTAmount)
                                                         .AddParam("@AmountIncGST", AmountIncGST)
                                                         .AddParam("@TaxGSTCategoryCode", TaxGSTCategoryCode)
                                                         .AddParam("@GSTAccountCode", GSTAccountCode));
        }
    }
}
