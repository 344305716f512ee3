/*
 * Table that holds one LegWorkfileS row, built from the first writeback record with index 0.
 * Saving the row inserts its object.
 */
namespace CalreTix.Writebacks.Leg.LegWorkfile.GST
{
    public class LegWorkfileSingle : Table<LegWorkfileS>
    {
        public LegWorkfileSingle(Connection conn) : base(MakeRows(conn)) { }

        private static Row<LegWorkfileS>[] MakeRows(Connection conn)
        {
            // Only records[0] is read, and an empty record list makes this throw.
            var data = conn.Context.writebackDataList.records[0];
            return new Row<LegWorkfileS>[]
            {
                new Row<LegWorkfileS>(data, conn, 0)
            };
        }

        protected override void SaveInternal(Connection conn, Row<LegWorkfileS> row)
        {
            row.Object.Insert(conn);
        }
    }
}
