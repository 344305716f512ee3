/*
 * Header of a simple GST workfile. Its Code, Description and WorkfileDate come from columns 6 to 8
 * like the entry's, and groups are built with the flag set to true.
 */
using System;

namespace CalreTix.Writebacks.Leg.LegWorkfile.SimpleGST
{
	public class LegWorkfileSP : LegWorkfileBase<LegWorkfileGroup, LegWorkfileEntry>
	{
		[From(6)]
		public override string Code { get; set; }
		[From(7)]
		public override string Description { get; set; }
		[From(8)]
		public override DateTime WorkfileDate { get; set; }

		public override Row<LegWorkfileGroup>[] CreateGroups(Connection conn)
		{
			var groupings = new Grouping<LegWorkfileGroup, LegWorkfileEntry>(conn, true);
			return groupings.Groups.Rows;
		}
	}
}
