/*
 * Header of a multi-group non-GST workfile. Code, Description and WorkfileDate use the same
 * columns 3, 4 and 9 as the entries and groups, and groups are built with the flag set to false.
 */
using System;

namespace CalreTix.Writebacks.Leg.LegWorkfile.MultiGroupNonGST
{
	public class LegWorkfileMN : LegWorkfileBase<LegWorkfileGroup, LegWorkfileEntry>
	{
		[From(3)]
		public override string Code { get; set; }
		[From(4)]
		public override string Description { get; set; }
		[From(9)]
		public override DateTime WorkfileDate { get; set; }

		public override Row<LegWorkfileGroup>[] CreateGroups(Connection conn)
		{
			var groupings = new Grouping<LegWorkfileGroup, LegWorkfileEntry>(conn, false);
			return groupings.Groups.Rows;
		}
	}
}
