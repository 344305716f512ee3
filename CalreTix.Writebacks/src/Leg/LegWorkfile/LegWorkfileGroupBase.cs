/*
 * Represents one group inside a workfile, holding its entries and reporting a total that is the
 * sum of the entries' absolute amounts. Insert writes the group through a stored procedure, with
 * optional extra parameters, and keeps the returned key. It then asks the CreateTaxBASTransaction
 * hook for a transaction key and inserts every entry with the workfile, group and transaction
 * keys. Validation checks the entries and then the subclass's amount rules. Date checks are
 * separate and are called by the owning workfile with its date.
 */
using System;
using System.Reflection;
using System.Linq.Expressions;
using System.Data;
using md.Types;
using md.Types.Writeback;
using md.Library;
using System.Collections.Generic;
using System.Linq;


namespace CalreTix.Writebacks.Leg.LegWorkfile
{
    public abstract class LegWorkfileGroupBase<TEntry> : BasicBase, IGroup<TEntry>
        where TEntry : LegWorkfileEntryBase, new()
    {
        protected LegWorkfileGroupBase() {}
        protected string ProcName = "_LegWorkfileGroupInsert_WB";

        public virtual string LegWorkfileGroupUniq { get; set; }
        public virtual int GroupNumber { get; set; }
        [Uniq]
        public virtual DateTime GroupDate { get; set; }
        public virtual string GroupNotes { get; set; }
        public virtual string Reference1 { get; set; }
        public virtual string Reference2 { get; set; }
        /// <summary>
        /// Signs are ignored, so entries of 100 and -100 give a GroupAmount of 200. Items must be
        /// set before this is read.
        /// </summary>
        public decimal GroupAmount => Items.Sum(x => Math.Abs(x.Amount));
        public TEntry[] Items { get; set; }

        /// <summary>
        /// addParams runs after the standard parameters, so callers can add extra procedure
        /// arguments without repeating those.
        /// </summary>
        public virtual void Insert(Connection conn, string legWorkfileUniq, Action<IDbCommand> addParams = null)
        {
            var result = conn.ExecuteScalarProc(ProcName, cmd =>
            {
                cmd.AddParam("LegWorkfileUniq", legWorkfileUniq)
                   .AddParam("GroupNumber", GroupNumber)
                   .AddParam("TransactionDate", GroupDate)
                   .AddParam("GroupNotes", GroupNotes)
                   .AddParam("Reference1", Reference1)
                   .AddParam("Reference2", Reference2)
                   .AddParam("GroupAmount", GroupAmount);
                addParams?.Invoke(cmd);
            });
            // The group key is stored before the entries are inserted because each entry receives
            // it.
            LegWorkfileGroupUniq = Convert.ToString(result);
            var taxBasTransactionUniq = CreateTaxBASTransaction(conn);
            foreach (var item in Items)
                item.Insert(conn, legWorkfileUniq, LegWorkfileGroupUniq, taxBasTransactionUniq);
        }

        /// <summary>
        /// By default this returns null, and every entry then receives a null transaction key
        /// unless a subclass overrides it.
        /// </summary>
        protected virtual string CreateTaxBASTransaction(Connection conn) { return null; }

        /// <summary>
        /// Entries are validated before ValidateAmounts runs. Dates are not checked here because
        /// the workfile calls ValidateDates separately.
        /// </summary>
        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            Items.ForEach(x => x.Validate(conn, dataCheckerCache));
            ValidateAmounts(conn);
        }

        /// <summary>
        /// Three independent checks can each add an error for the same GroupDate. GroupDate must
        /// fall inside some LegPeriod. One period must contain both GroupDate and the workfile
        /// date. GroupDate must not be earlier than LegInfo's earliest posting date.
        /// </summary>
        public void ValidateDates(Connection conn, DateTime workfileDate)
        {
            var count = conn.FetchCount("SELECT COUNT(*) FROM LegPeriod WHERE ? BETWEEN LegPeriod.StartDate AND LegPeriod.EndDate",
                cmd => cmd.AddParam("GroupDate", GroupDate));
            if (count <= 0)
                Writebacks.AddError(conn, this, () => GroupDate, $"Invalid date. Period does not exist for date \"{GroupDate.ToShortDateString()}\".");

            // A group dated in the period after the workfile's date fails here even though it
            // passed the first check.
            count = conn.FetchCount(@"SELECT COUNT(*) FROM LegPeriod
                                      WHERE ? BETWEEN StartDate AND EndDate
                                        AND ? BETWEEN StartDate AND EndDate",
                        cmd => cmd.AddParam("GroupDate", GroupDate)
                                  .AddParam("WorkfileDate", workfileDate));
            if (count <= 0)
                Writebacks.AddError(conn, this, () => GroupDate, $"Date \"{GroupDate.ToShortDateString()}\" is not in the same period as \"{workfileDate.ToShortDateString()}\"");

            var data = conn.ExecuteReader("SELECT TOP 1 EarliestPostingDate FROM LegInfo ORDER BY LegInfoUniq", cmd => { });
            if (data.Length > 0 && data[0].Length > 0 && data[0][0] is DateTime)
            {
                var date = (DateTime)data[0][0];
                if (GroupDate < date)
                    Writebacks.AddError(conn, this, () => GroupDate, $"Invalid date. Workfiles cannot be posted on dates earlier than {date.ToShortDateString()}.");
            }
        }

        /// <summary>
        /// Subclasses define which amount rules apply and add their own errors.
        /// </summary>
        public abstract void ValidateAmounts(Connection conn);
    }
}
