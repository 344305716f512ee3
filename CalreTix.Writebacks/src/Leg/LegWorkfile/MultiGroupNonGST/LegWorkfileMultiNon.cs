/*
 * Table holding a single LegWorkfileMN row, built from the first writeback record at index 0.
 * Saving that row inserts its header object.
 */
namespace CalreTix.Writebacks.Leg.LegWorkfile.MultiGroupNonGST
{
	public class LegWorkfileMultiNon : Table<LegWorkfileMN>
	{
		public LegWorkfileMultiNon(Connection conn) : base(MakeRows(conn)) { }

		private static Row<LegWorkfileMN>[] MakeRows(Connection conn)
		{
			return new[] { new Row<LegWorkfileMN>(conn.Context.writebackDataList.records[0], conn, 0) };
		}

		protected override void SaveInternal(Connection conn, Row<LegWorkfileMN> row)
		{
			row.Object.Insert(conn);
		}
	}
}
