/*
 * Maps one GST workfile line onto LegWorkfileEntryBase. The account, amounts, tax code and text
 * fields are tagged with From positions, and the account and tax code carry foreign-key checks.
 * GetAmount hands the journal amount, rather than Amount, to the base class. Validation runs the
 * base checks first and then rejects any of the three amounts that has more than two decimal
 * places.
 */
using CalreTix.Common;
using CalreTix.Writebacks.Base.Attributes;
using System;
using System.Collections.Generic;
using System.Data;

namespace CalreTix.Writebacks.Leg.LegWorkfile.GST
{
    public class LegWorkfileEntry : LegWorkfileEntryBase, IEntry<LegWorkfileEntry>
    {
        [From(0), FK(typeof(Leg.LegAccount), true)]
        public override string AccountCode { get; set; }

        [From(1)]
        public override decimal Amount { get; set; }

        [From(2)]
        public decimal GSTAmount { get; set; }

        [From(3)]
        public decimal JournalAmount { get; set; }

        [From(4)]
        public override string TransactionNote { get; set; }

        [From(5), FK("TaxGSTCategory", false)]
        public string TaxGSTCode { get; set; }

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
        /// The base class asks for the entry's amount through this hook. This type answers with
        /// JournalAmount rather than Amount or GSTAmount.
        /// </summary>
        protected override decimal GetAmount()
        {
            return JournalAmount;
        }

        /// <summary>
        /// Forwards only the workfile, group and BAS transaction keys, so the base insert gets no
        /// extra parameters from this entry type.
        /// </summary>
        public override string Insert(Connection conn, string legWorkfileUniq, string legWorkfileGroupUniq, string taxBASTransactionUniq, Action<IDbCommand> addParams = null)
        {
            return base.Insert(conn, legWorkfileUniq, legWorkfileGroupUniq, taxBASTransactionUniq);
        }

        protected override void OnValidate(Connection conn, Dictionary<System.Reflection.PropertyInfo, DataChecker> dataCheckerCache)
        {
            base.OnValidate(conn, dataCheckerCache);
            // Each amount is compared with itself rounded to two places. For example, 12.34
            // passes, but 12.345 rounds to 12.34, differs and adds an error. The three checks are
            // independent, so one entry can collect up to three errors.
            if (Amount != Math.Round(Amount, 2)) Writebacks.AddError(conn, this, () => Amount, "The Amount is not rounded to 2 decimal places.");
            if (GSTAmount != Math.Round(GSTAmount, 2)) Writebacks.AddError(conn, this, () => GSTAmount, "The GST Amount is not rounded to 2 decimal places.");
            if (JournalAmount != Math.Round(JournalAmount, 2)) Writebacks.AddError(conn, this, () => JournalAmount, "The Journal Amount is not rounded to 2 decimal places.");
        }
    }
}
