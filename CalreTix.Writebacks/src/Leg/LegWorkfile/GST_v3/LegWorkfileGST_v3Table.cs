/*
 * Wraps the v3 GST workfile start point as a one-row table built from the first writeback record.
 * Saving that row calls the start point's own Insert.
 */
using CalreTix.Writebacks.Base;
using CalreTix.Writebacks.Base.Attributes;
using System;

namespace CalreTix.Writebacks.Leg.LegWorkfile.GST_v3
{
    public class LegWorkfileGST_v3Table : Table<LegWorkfileGST_v3StartPoint>
    {
        public LegWorkfileGST_v3Table(Connection conn) : base(MakeRows(conn)) { }

        /// <summary>
        /// Needs at least one entry in writebackDataList.records. Only records[0] becomes a row, at
        /// index 0.
        /// </summary>
        private static Row<LegWorkfileGST_v3StartPoint>[] MakeRows(Connection conn)
        {
            return new Row<LegWorkfileGST_v3StartPoint>[]
            {
                new Row<LegWorkfileGST_v3StartPoint>(conn.Context.writebackDataList.records[0], conn, 0)
            };
        }

        /// <summary>
        /// Saves by running the start point's Insert.
        /// </summary>
        protected override void SaveInternal(Connection conn, Row<LegWorkfileGST_v3StartPoint> row)
        {
            row.Object.Insert(conn);
        }
    }
}
