/*
 * Workfile header for the GST layout. It takes its code, description and date from From positions
 * 6 to 8, and builds its groups of LegWorkfileGroup and LegWorkfileEntry rows through Grouping.
 */
using System;

namespace CalreTix.Writebacks.Leg.LegWorkfile.GST
{
    public class LegWorkfileS : LegWorkfileBase<LegWorkfileGroup, LegWorkfileEntry>
    {
		[From(6)]
		public override string Code { get; set; }
		
		[From(7)]
		public override string Description { get; set; } 
		
		[From(8)]
		public override DateTime WorkfileDate { get; set; }

		public override Row<LegWorkfileGroup>[] CreateGroups(Connection conn)
        {
            var grouping = new Grouping<LegWorkfileGroup, LegWorkfileEntry>(conn, true);
            return grouping.Groups.Rows;
        }

    }
}
