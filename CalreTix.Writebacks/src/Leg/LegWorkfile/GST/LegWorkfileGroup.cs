/*
 * Defines a GST workfile group. ValidateAmounts reports an error unless the journal amounts of the
 * group's entries net to zero. CreateTaxBASTransaction writes the group's tax records from its
 * first two entries: it inserts the transaction, links it to the group, and then inserts an entry
 * and that entry's GST details. Each step reads the key set by an earlier Insert, and the method
 * returns the transaction's key.
 */
using System;
using System.Linq;

namespace CalreTix.Writebacks.Leg.LegWorkfile.GST
{
    public class LegWorkfileGroup : LegWorkfileGroupBase<LegWorkfileEntry>
    {
		[Inner]
        public TaxBASTransaction TaxBASTransaction { get; set; }

        [Inner]
        public LegIntegrationLink LegIntegrationLink { get; set; }

		[Inner]
		public TaxBASTransactionEntry TaxBASTransactionEntry { get; set; }

		[Inner]
		public TaxGSTDetails TaxGSTDetails { get; set; }

		[Uniq]
		[From(8)]
		public override DateTime GroupDate { get; set; }

		[Uniq]
		[From(9)]
		public override string? GroupNotes { get; set; }

		[Uniq]
		[From(10)]
		public override string? Reference1 { get; set; }

		[Uniq]
		[From(11)]
		public override string? Reference2 { get; set; }

		public override void ValidateAmounts(Connection conn)
        {
            // The check is on the sum alone. For example, entries of -110 and 110 pass, while -110
            // and 100 fail, and the error is recorded against RecordIndex.
            if (Items.Sum(x => x.JournalAmount) != 0)
                Writebacks.AddError(conn, "Total Journal Amount of records does not equal 0.", RecordIndex, 1);
        }

        protected override string CreateTaxBASTransaction(Connection conn)
        {
            // Items must hold at least two entries, or the indexing throws. Items[0] is the side
            // whose sign is flipped, and Items[1] supplies the GST.
            TaxBASTransaction.JournalAmount = -Items[0].JournalAmount;
            TaxBASTransaction.GSTAmount = 0m;
            TaxBASTransaction.Insert(conn);

            LegIntegrationLink.Insert(conn, LegWorkfileGroupUniq, TaxBASTransaction.TaxBasTransactionUniq);

            TaxBASTransactionEntry.JournalAmount = -Items[0].JournalAmount;
            TaxBASTransactionEntry.GSTAmount = Items[1].JournalAmount;
            TaxBASTransactionEntry.TaxBasTransactionUniq = TaxBASTransaction.TaxBasTransactionUniq;
            TaxBASTransactionEntry.Insert(conn);

            // Worked example: with Items[0] at -110 and Items[1] at 10, the transaction and the
            // entry carry 110, while the details carry 110 - 10 = 100 with GST 10.
            TaxGSTDetails.JournalAmount = -Items[0].JournalAmount - Items[1].JournalAmount;
            TaxGSTDetails.GSTAmount = Items[1].JournalAmount;
            TaxGSTDetails.Insert(conn, TaxBASTransactionEntry.TaxBasTransactionEntryUniq);

            return TaxBASTransaction.TaxBasTransactionUniq;
        }
    }
}
