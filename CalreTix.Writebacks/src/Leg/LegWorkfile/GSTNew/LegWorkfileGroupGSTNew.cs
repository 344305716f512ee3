/*
 * Collects GSTNew workfile entries under one group record. GroupDate, GroupNotes and both
 * references are marked Uniq, while the period dates and GST entry mode are extra columns sent to
 * the group stored procedure. Validation runs the base checks and then checks the group date.
 * ValidateAmounts requires the entries' amounts including GST to total zero.
 */
using CalreTix.Writebacks.Base.Attributes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CalreTix.Writebacks.Leg.LegWorkfile.GSTNew
{
    public class LegWorkfileGroupGSTNew : LegWorkfileGroupBase<LegWorkfileEntryGSTNew>
    {
        public override string LegWorkfileGroupUniq { get; set; }

        public override int GroupNumber { get; set; }

        [From(17), Uniq]
        public override DateTime GroupDate { get; set; }

        [From(9), Uniq]
        public override string GroupNotes { get; set; }

        [From(10), Uniq]
        public override string Reference1 { get; set; }

        [From(11), Uniq]
        public override string Reference2 { get; set; }

        [From(18)]
        public DateTime FromDate { get; set; }

        [From(19)]
        public DateTime ToDate { get; set; }

        /// <summary>
        /// Nullable, and not marked Uniq in this class. SetGSTEntryMode fills it from a text value.
        /// </summary>
        [From(20)]
        public int? GSTEntryMode { get; set; }

        public LegWorkfileGroupGSTNew() : base()
        {
            ProcName = "_LegWorkfileGroupGSTNewInsert_WB";
        }

        /// <summary>
        /// Resolves the text through a LookupChecker for the GSTEntryMode lookup of
        /// LegWorkfileGroup and stores the resulting int?. The value is passed to Check unchanged,
        /// even when it is null.
        /// </summary>
        public void SetGSTEntryMode(string value, Connection conn)
        {
            GSTEntryMode = new LookupChecker(this, conn, "GSTEntryMode", "LegWorkfileGroup", false, false).Check(value, () => GSTEntryMode, false);
        }

        public override void ValidateAmounts(Connection conn)
        {
            // Entries of 110.00 and -110.00 pass. Entries of 110.00 and -100.00 total 10.00 and
            // add one error for the group.
            if (Items.Sum(x => x.AmountIncGST) != 0)
                Writebacks.AddError(conn, "Total Amount of records does not equal 0.", RecordIndex, 1);

        }

        protected override void OnValidate(Connection conn, Dictionary<System.Reflection.PropertyInfo, DataChecker> dataCheckerCache)
        {
            base.OnValidate(conn, dataCheckerCache);
            // Runs after the base checks, so date errors follow any errors the base has already
            // added.
            ValidateDates(conn, GroupDate);
        }

        /// <summary>
        /// Adds FromDate, ToDate and GSTEntryMode. The mode is given DbType.Int32 explicitly, so a
        /// null mode still has a parameter type.
        /// </summary>
        public override void Insert(Connection conn, string legWorkfileUniq, Action<IDbCommand> addParams = null)
        {
            base.Insert(conn, legWorkfileUniq, cmd => cmd.AddParam("@FromDate", FromDate)
                                                         .AddParam("@ToDate", ToDate)
                                                         .AddParam("@GSTEntryMode", GSTEntryMode, DbType.Int32));
        }
    }
}
