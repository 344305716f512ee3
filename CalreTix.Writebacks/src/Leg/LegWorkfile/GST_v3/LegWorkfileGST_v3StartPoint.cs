/*
 * Maps one flat GST workfile row onto the workfile base class. Columns 6 to 8 fill the overridden
 * Code, Description and WorkfileDate. The group and entry columns are also bound onto this root
 * object. Rows go through the _LegWorkfileGST_v3Insert_WB procedure, and CreateGroups builds the
 * group rows from the connection.
 */
using CalreTix.Writebacks.Base.Attributes;
using md.Types;
using System;

namespace CalreTix.Writebacks.Leg.LegWorkfile.GST_v3
{
    [Version(Min = 09_08_04.046)]
    public class LegWorkfileGST_v3StartPoint : LegWorkfileBase<LegWorkfileGST_v3Group, LegWorkfileGST_v3Entry>
    {
        [From(6)]
        public override string Code { get; set; }

        [From(7)]
        public override string Description { get; set; }

        [From(8)]
        public override DateTime WorkfileDate { get; set; }

        /// <summary>
        /// These fields repeat the entry columns on the root object. This class only maps them and
        /// never reads them.
        /// </summary>
        [From(0), FK(typeof(Leg.LegAccount), true)]
        public string AccountCode { get; set; }

        [From(1)]
        public decimal Amount { get; set; }

        [From(2)]
        public decimal GSTAmount { get; set; }

        [From(3)]
        public decimal AmountIncGST { get; set; }

        [From(4)]
        public string TransactionNote { get; set; }

        [From(5)]
        public string TaxGSTCategoryCode { get; set; }

        [From(9)]
        public string GroupNotes { get; set; }

        [From(10)]
        public string Reference1 { get; set; }

        [From(11)]
        public string Reference2 { get; set; }

        [From(12)]
        public string TaxBASTransType { get; set; }

        /// <summary>
        /// Like AccountCode, this column is checked against LegAccount. Columns 13, 14 and 16 are
        /// not bound to anything on this class.
        /// </summary>
        [From(15), FK(typeof(Leg.LegAccount), true)]
        public string GSTAccountCode { get; set; }

        [From(17)]
        public DateTime GroupDate { get; set; }

        [From(18)]
        public DateTime FromDate { get; set; }

        [From(19)]
        public DateTime ToDate { get; set; }

        public LegWorkfileGST_v3StartPoint() : base()
        {
            // This is set after base() has run, so it is the procedure name in force for inserts.
            ProcName = "_LegWorkfileGST_v3Insert_WB";
        }

        public override Row<LegWorkfileGST_v3Group>[] CreateGroups(Connection conn)
        {
            // Groups that share a key are not merged here, unlike the GSTNew importer.
            var groups = new Grouping<LegWorkfileGST_v3Group, LegWorkfileGST_v3Entry>(conn, aggregate: false);
            // Only the group rows of the grouping are returned.
            return groups.Groups.Rows;
        }
    }
}
