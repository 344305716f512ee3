/*
 * Table that holds one LegWorkfileM row, built from the first writeback record with index 0.
 * Saving the row inserts its object.
 */
namespace CalreTix.Writebacks.Leg.LegWorkfile.MultiGroupGST
{
    public class LegWorkfileMulti : Table<LegWorkfileM>
    {
        public LegWorkfileMulti(Connection conn) : base(MakeRows(conn)) { }

        private static Row<LegWorkfileM>[] MakeRows(Connection conn)
        {
            // Only records[0] is read, and an empty record list makes this throw.
            var data = conn.Context.writebackDataList.records[0];
            return new Row<LegWorkfileM>[]
            {
                new Row<LegWorkfileM>(data, conn, 0)
            };
        }

        protected override void SaveInternal(Connection conn, Row<LegWorkfileM> row)
        {
            row.Object.Insert(conn);
        }
    }
}
