/*
 * Table wrapping one LegWorkfileN row made from the first writeback record. Saving the row inserts
 * that header.
 */
namespace CalreTix.Writebacks.Leg.LegWorkfile.NonGST
{
	public class LegWorkfileNon : Table<LegWorkfileN>
	{
		public LegWorkfileNon(Connection conn) : base(MakeRows(conn)) { }

		private static Row<LegWorkfileN>[] MakeRows(Connection conn)
		{
			return new[] { new Row<LegWorkfileN>(conn.Context.writebackDataList.records[0], conn, 0) };
		}

		protected override void SaveInternal(Connection conn, Row<LegWorkfileN> row)
		{
			row.Object.Insert(conn);
		}
	}
}
