/*
 * Defines the GSTNew workfile header by tying LegWorkfileBase to the GSTNew group and entry types.
 * Its code, description and date use the same From positions (6, 7 and 8) that entries use for
 * Code, Description and TransactionDate. The constructor names the header stored procedure, and
 * CreateGroups builds the groups.
 */
using CalreTix.Writebacks.Base.Attributes;
using md.Types;
using System;

namespace CalreTix.Writebacks.Leg.LegWorkfile.GSTNew
{
    [Version(Min = 09_08_04.046)]
    public class LegWorkfileT : LegWorkfileBase<LegWorkfileGroupGSTNew, LegWorkfileEntryGSTNew>
    {
        [From(6)]
        public override string Code { get; set; }

        [From(7)]
        public override string Description { get; set; }

        [From(8)]
        public override DateTime WorkfileDate { get; set; }


        public LegWorkfileT() : base()
        {
            // Names the stored procedure used when the header is inserted.
            ProcName = "_LegWorkfileGSTNewInsert_WB";
        }

        public override Row<LegWorkfileGroupGSTNew>[] CreateGroups(Connection conn)
        {
            // Groups that share a key are merged here, while the v3 importer keeps them apart.
            var groups = new Grouping<LegWorkfileGroupGSTNew, LegWorkfileEntryGSTNew>(conn, aggregate: true);
            // Returns the grouping's rows as the header's group rows.
            return groups.Groups.Rows;
        }
    }
}
