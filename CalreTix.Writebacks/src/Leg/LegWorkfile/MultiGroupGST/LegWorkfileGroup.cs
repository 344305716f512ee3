/*
 * Group of a multi-group GST workfile that owns one LegWorkfileEntry and writes all of its own
 * records. Insert stores the group row, then the TaxBASTransaction, then the link between the two,
 * and finally the entry, passing along the keys created by the earlier steps. Validation runs the
 * base checks, checks WorkfileDate and validates the inner entry. ValidateAmounts is empty, since
 * the zero-sum check is done in the entry's own validation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace CalreTix.Writebacks.Leg.LegWorkfile.MultiGroupGST
{
    public class LegWorkfileGroup : LegWorkfileGroupBase<LegWorkfileEntry>, IGroup<LegWorkfileEntry>
    {
		/// <summary>
		/// WorkfileDate comes from position 8, while GroupDate comes from position 17.
		/// </summary>
		[From(8)]
		public DateTime WorkfileDate { get; set; }

		[Uniq]
		[From(9)]
		public override string? GroupNotes { get; set; }

		[Uniq]
		[From(10)]
		public override string? Reference1 { get; set; }

		[Uniq]
		[From(11)]
		public override string? Reference2 { get; set; }

		[Uniq]
		[From(17)]
		public override DateTime GroupDate { get; set; }

		[Inner]
		public TaxBASTransaction TaxBASTransaction { get; set; }

        [Inner]
        public LegIntegrationLink LegIntegrationLink { get; set; }

		[Inner]
		public LegWorkfileEntry LegWorkfileEntry { get; set; }

		public override void Insert(Connection conn, string legWorkfileUniq, Action<IDbCommand>? addParams = null)
        {
            // GroupAmount is the magnitude of the entry's Amount; for example, -115.50 is stored
            // as 115.50. The group key is set here because the three inserts below all need it.
            LegWorkfileGroupUniq = conn.ExecuteScalarProc("_LegWorkfileGroupInsert_WB", cmd => cmd
                .AddParam("LegWorkfileUniq", legWorkfileUniq)
                .AddParam("GroupNumber", GroupNumber)
                .AddParam("TransactionDate", GroupDate)
                .AddParam("GroupNotes", GroupNotes)
                .AddParam("Reference1", Reference1)
                .AddParam("Reference2", Reference2)
                .AddParam("GroupAmount", Math.Abs(LegWorkfileEntry.Amount))
                )!.ToString()!;

            // This sets TaxBASTransaction.TaxBasTransactionUniq, which the link and the entry read
            // next, so the order of these calls must be kept.
            TaxBASTransaction.Insert(conn, LegWorkfileGroupUniq);
            LegIntegrationLink.Insert(conn, LegWorkfileGroupUniq, TaxBASTransaction.TaxBasTransactionUniq);

            LegWorkfileEntry.Insert(conn, legWorkfileUniq, LegWorkfileGroupUniq, TaxBASTransaction.TaxBasTransactionUniq);
        }

        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker>? dataCheckerCache)
        {
            base.OnValidate(conn, dataCheckerCache);
            ValidateDates(conn, WorkfileDate);
            LegWorkfileEntry.Validate(conn, dataCheckerCache);
        }

        public override void ValidateAmounts(Connection conn)
        {
        }
    }
}
