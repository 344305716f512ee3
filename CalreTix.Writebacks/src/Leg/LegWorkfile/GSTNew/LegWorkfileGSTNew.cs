/*
 * Wraps the GSTNew workfile header as a table with exactly one row, built from the first writeback
 * record. Saving that row calls the header's own Insert.
 */
using CalreTix.Writebacks.Base;
using CalreTix.Writebacks.Base.Attributes;
using System;

namespace CalreTix.Writebacks.Leg.LegWorkfile.GSTNew
{
    public class LegWorkfileGSTNew : Table<LegWorkfileT>
    {
        public LegWorkfileGSTNew(Connection conn) : base(MakeRows(conn)) { }

        /// <summary>
        /// Requires at least one entry in writebackDataList.records. Only records[0] is used, with
        /// row index 0.
        /// </summary>
        private static Row<LegWorkfileT>[] MakeRows(Connection conn)
        {
            return new Row<LegWorkfileT>[]
            {
                new Row<LegWorkfileT>(conn.Context.writebackDataList.records[0], conn, 0)
            };
        }

        protected override void SaveInternal(Connection conn, Row<LegWorkfileT> row)
        {
            row.Object.Insert(conn);
        }
    }
}
