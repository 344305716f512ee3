/*
 * Table holding one LegWorkfileSP row built from the first writeback record. Saving it inserts
 * that header.
 */
namespace CalreTix.Writebacks.Leg.LegWorkfile.SimpleGST
{
	public class LegWorkfileSimple : Table<LegWorkfileSP>
	{
		public LegWorkfileSimple(Connection conn) : base(MakeRows(conn)) { }


		private static Row<LegWorkfileSP>[] MakeRows(Connection conn)
		{
			return new[] { new Row<LegWorkfileSP>(conn.Context.writebackDataList.records[0], conn, 0) };
		}

		protected override void SaveInternal(Connection conn, Row<LegWorkfileSP> row)
		{
			row.Object.Insert(conn);
		}


	}
}
