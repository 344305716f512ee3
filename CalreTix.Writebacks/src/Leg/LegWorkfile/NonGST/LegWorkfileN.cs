/*
 * Header of a single-group non-GST workfile. It reads Code, Description and WorkfileDate from
 * columns 3, 4 and 9 and builds groups with the flag set to true.
 */
using System;

namespace CalreTix.Writebacks.Leg.LegWorkfile.NonGST
{
	public class LegWorkfileN : LegWorkfileBase<LegWorkfileGroup, LegWorkfileEntry>
	{
		[From(3)]
		public override string Code { get; set; }
		[From(4)]
		public override string Description { get; set; }
		[From(9)]
		public override DateTime WorkfileDate { get; set; }
	
		public override Row<LegWorkfileGroup>[] CreateGroups(Connection conn)
		{
			var groupings = new Grouping<LegWorkfileGroup, LegWorkfileEntry>(conn, true);
			return groupings.Groups.Rows;
		}
	}
}
