/*
 * Entry of a multi-group GST workfile, held as the inner entry of the group in this namespace.
 * Insert writes up to three workfile entry rows: the bank line as sequence 1, the journal line as
 * sequence 2, and the GST line as sequence 3. It then writes one TaxBASTransactionEntry under the
 * given transaction key. OnValidate checks that all three account codes are posting accounts, that
 * the bank, journal and GST amounts net to zero, and that the amounts carry at most two decimal
 * places.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq.Expressions;
using System.Reflection;

namespace CalreTix.Writebacks.Leg.LegWorkfile.MultiGroupGST
{
    public class LegWorkfileEntry: LegWorkfileEntryBase, IEntry<LegWorkfileEntry>
    {
        [Inner]
        public TaxBASTransactionEntry TaxBASTransactionEntry { get; set; }

		[From(0)]
		[FK(typeof(LegAccount), true)]
		public override string AccountCode { get; set; }

		[From(1)]
		public override decimal Amount { get; set; }

		[From(2)]
		public decimal GSTAmount { get; set; }

		[From(3)]
		public decimal JournalAmount { get; set; }

		[From(4)]
		public override string TransactionNote { get; set; }

		[From(5)]
		[FK("TaxGSTCategory", false)]
		public string TaxGSTCode { get; set; }

		[From(6)]
		public override string Code { get; set; }

		[From(7)]
		public override string Description { get; set; }

		[From(8)]
		public override DateTime TransactionDate { get; set; }

		[From(9)]
		public override string? GroupNotes { get; set; }

		[From(10)]
		public override string? Reference1 { get; set; }

		[From(11)]
		public override string? Reference2 { get; set; }

		[From(12)]
		[FK("TaxBasTransactionType", true)]
		public override string TaxBASTransType { get; set; }

		[From(13)]
		public decimal BankAmount { get; set; }

		[From(14)]
		[FK(typeof(LegAccount), true)]
		public string BankAccount { get; set; }

		[From(15)]
        [FK(typeof(LegAccount), true)]
        public string GSTAccount { get; set; }

		[From(16)]
		[FK("TaxGSTCategory", false)]
		public string TaxNonGSTCode { get; set; }

		/// <summary>
		/// The key returned is the one from the last row written. That is the GST line when
		/// GSTAmount is non-zero, and otherwise the journal line.
		/// </summary>
		public override string? Insert(Connection conn, string legWorkfileUniq, string legWorkfileGroupUniq, string taxBASTransactionUniq, Action<IDbCommand>? addParams = null)
		{
            // The bank line posts BankAccount with BankAmount, not AccountCode with Amount.
            var newLegWorkfileEntryUniq = conn.ExecuteScalarProc("_LegWorkfileEntryInsert_WB", cmd => cmd
                .AddParam("LegWorkfileGroupUniq", legWorkfileGroupUniq)
                .AddParam("LegWorkfileUniq", legWorkfileUniq)
                .AddParam("AccountCode", BankAccount)
                .AddParam("Amount", BankAmount)
                .AddParam("TransactionNote", TransactionNote)
                .AddParam("Sequence", 1)
            )!.ToString();

            newLegWorkfileEntryUniq = conn.ExecuteScalarProc("_LegWorkfileEntryInsert_WB", cmd => cmd
                .AddParam("LegWorkfileGroupUniq", legWorkfileGroupUniq)
                .AddParam("LegWorkfileUniq", legWorkfileUniq)
                .AddParam("AccountCode", AccountCode)
                .AddParam("Amount", JournalAmount)
                .AddParam("TransactionNote", TransactionNote)
                .AddParam("Sequence", 2)
            )!.ToString();

			// The GST line is written only when there is GST. For example, with Journal 100, GST
			// 10 and Bank -110, three rows are written; with GST 0, only the bank and journal rows
			// are written.
			if (GSTAmount != 0m)
			{
                newLegWorkfileEntryUniq = conn.ExecuteScalarProc("_LegWorkfileEntryInsert_WB", cmd => cmd
                    .AddParam("LegWorkfileGroupUniq", legWorkfileGroupUniq)
                    .AddParam("LegWorkfileUniq", legWorkfileUniq)
                    .AddParam("AccountCode", GSTAccount)
                    .AddParam("Amount", GSTAmount)
                    .AddParam("TransactionNote", TransactionNote)
                    .AddParam("Sequence", 3)
                )!.ToString();
            }

			// This links the tax entry to the transaction that the group has just inserted, so the
			// group must insert that transaction before calling here.
			TaxBASTransactionEntry.TaxBasTransactionUniq = taxBASTransactionUniq;
			TaxBASTransactionEntry.Insert(conn);

			return newLegWorkfileEntryUniq;
        }

        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker>? dataCheckerCache)
        {
            ValidateAccountCode(conn, () => AccountCode);
            ValidateAccountCode(conn, () => BankAccount);
            ValidateAccountCode(conn, () => GSTAccount);
            ValidateAmounts(conn);
        }

        /// <summary>
        /// Checks the property chosen by the expression against LegAccount with the extra filter
        /// AccountType = 0, and reports the message with the property name and value filled in.
        /// Because allowNulls is true, a null code passes.
        /// </summary>
        private void ValidateAccountCode(Connection conn, Expression<Func<string>> getMethod)
        {
            LegAccount.FK.Change(error: "<pname> '<value>' is not a Posting Account", extra: "AND AccountType = 0")
               .Check(conn, this, getMethod, allowNulls: true);
        }

        private void ValidateAmounts(Connection conn)
        {
            // Bank, journal and GST must cancel out. For example, Journal 100, Bank -110 and GST
            // 10 sum to 0 and pass. Journal 100, Bank -110 and GST 0 fail, and the message reports
            // a difference of -10.
            if (JournalAmount + BankAmount + GSTAmount != 0m)
                Writebacks.AddError(conn, this, () => JournalAmount, $"Total amount of group does not equal zero. Difference is {JournalAmount + BankAmount + GSTAmount}");

            // A value equals its two-place rounding only when it has no more than two decimal
            // places; for example, 10.005 rounds to 10.00, so it is reported. Amount is checked
            // here but is not part of the zero sum above.
            if (Amount != Math.Round(Amount, 2))
                Writebacks.AddError(conn, this, () => Amount, $"The Amount is not rounded to 2 decimal places.");

            if (GSTAmount != Math.Round(GSTAmount, 2))
                Writebacks.AddError(conn, this, () => GSTAmount, $"The GST Amount is not rounded to 2 decimal places.");

            if (JournalAmount != Math.Round(JournalAmount, 2))
                Writebacks.AddError(conn, this, () => JournalAmount, $"The Journal Amount is not rounded to 2 decimal places.");
        }


    }
}
