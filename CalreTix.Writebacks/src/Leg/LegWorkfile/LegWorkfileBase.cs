/*
 * Forms the abstract header of a workfile made of TGroup groups, each of which holds TEntry items.
 * After construction the subclass's CreateGroups builds the groups. Insert writes the header
 * through a stored procedure and then inserts each group under the returned key. Validation checks
 * that the code is unused and that the date falls in a LegPeriod and on or after LegInfo's
 * earliest posting date. Each group's dates are then checked, followed by each group's own
 * validation. LegWorkfileGroups stays unset until PostConstructionProcess runs, so that call must
 * come before Insert or validation.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using md.Types;
using md.Types.Writeback;
using md.Library;


namespace CalreTix.Writebacks.Leg.LegWorkfile
{
    public abstract class LegWorkfileBase<TGroup, TEntry> : BusinessObjectBase 
        where TGroup : LegWorkfileGroupBase<TEntry>, new()
        where TEntry : LegWorkfileEntryBase, new()
    {
        protected LegWorkfileBase() {}
        /// <summary>
        /// Subclasses can replace this procedure name before Insert runs.
        /// </summary>
        protected string ProcName = "_LegWorkfileInsert_WB";

        public string LegWorkfileUniq { get; set; }
        public virtual string Code { get; set; }
        public virtual string Description { get; set; }
        public virtual DateTime WorkfileDate { get; set; }
        public Row<TGroup>[] LegWorkfileGroups { get; set; }

        protected IEnumerable<TGroup> Groups =>
            LegWorkfileGroups.Select(x => x.Object);

        public override void PostConstructionProcess(Connection conn, DataRecordItem source)
        {
            LegWorkfileGroups = CreateGroups(conn).ToArray();
        }

        public abstract Row<TGroup>[] CreateGroups(Connection conn);

        /// <summary>
        /// The header must be inserted first because every group needs its returned
        /// LegWorkfileUniq. RecordCount and the return value both count groups, not their items.
        /// </summary>
        public override int Insert(Connection conn)
        {
            var result = conn.ExecuteScalarProc(ProcName,
                cmd => cmd.AddParam("GroupDate", WorkfileDate)
                          .AddParam("Code", Code)
                          .AddParam("Description", Description)
                          .AddParam("RecordCount", LegWorkfileGroups.Count()));
            LegWorkfileUniq = Convert.ToString(result);
            foreach (var group in LegWorkfileGroups)
                group.Object.Insert(conn, LegWorkfileUniq);
            return LegWorkfileGroups.Length;
        }

        /// <summary>
        /// All group date checks run inside ValidateDates before any group's own Validate is
        /// called.
        /// </summary>
        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            ValidateCode(conn);
            ValidateDates(conn);
            Groups.ForEach(x => x.Validate(conn, dataCheckerCache));
        }

        private void ValidateCode(Connection conn)
        {
            // Code must not already exist among LegWorkfile rows, leaving out rows whose
            // PostingStatus is 1.
            ForeignKeys.LegWorkfile.Change("<pname> already exists", "AND PostingStatus <> 1").CheckDoesNotExist(conn, this, () => Code, true);
        }

        private void ValidateDates(Connection conn)
        {
            // BETWEEN is inclusive, so a date equal to a period's StartDate or EndDate counts as
            // inside that period.
            var count = conn.FetchCount("SELECT COUNT(*) FROM LegPeriod WHERE ? BETWEEN LegPeriod.StartDate AND LegPeriod.EndDate",
                cmd => cmd.AddParam("WorkfileDate", WorkfileDate));
            if (count <= 0)
                Writebacks.AddError(conn, this, () => WorkfileDate, $"Invalid date. Period does not exist for date \"{WorkfileDate.ToShortDateString()}\".");

            Groups.ForEach(x => x.ValidateDates(conn, WorkfileDate));

            // The earliest posting date is taken from the first LegInfo row by LegInfoUniq. The
            // check is skipped when there is no row or the value is not a DateTime. A date equal
            // to it is allowed.
            var data = conn.ExecuteReader("SELECT TOP 1 EarliestPostingDate FROM LegInfo ORDER BY LegInfoUniq", cmd => { });
            if (data.Length > 0 && data[0].Length > 0 && data[0][0] is DateTime)
            {
                var date = (DateTime)data[0][0];
                if (WorkfileDate < date)
                    Writebacks.AddError(conn, this, () => WorkfileDate, $"Invalid date. Workfiles cannot be posted on dates earlier than {date.ToShortDateString()}.");
            }
        }
    }
}
