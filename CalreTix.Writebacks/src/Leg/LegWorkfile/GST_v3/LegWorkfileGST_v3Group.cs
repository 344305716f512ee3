/*
 * Groups v3 GST workfile entries under one group record. GroupDate, GroupNotes, both references
 * and GSTEntryMode are marked Uniq. FromDate, ToDate and the mode are sent to the group stored
 * procedure on insert. Validation checks the group date after the base checks, and ValidateAmounts
 * requires the entries' amounts including GST to sum to zero.
 */
using CalreTix.Writebacks.Base.Attributes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CalreTix.Writebacks.Leg.LegWorkfile.GST_v3
{
    public class LegWorkfileGST_v3Group : LegWorkfileGroupBase<LegWorkfileGST_v3Entry>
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
        /// Marked Uniq here along with the date, notes and references. SetGSTEntryMode fills it
        /// from text.
        /// </summary>
        [From(20), Uniq]
        public int? GSTEntryMode { get; set; }

        public LegWorkfileGST_v3Group() : base()
        {
            ProcName = "_LegWorkfileGST_v3GroupInsert_WB";
        }

        public void SetGSTEntryMode(string value, Connection conn)
        {
            // A null value is replaced by an empty string before the lookup, so Check always
            // receives a non-null string.
            if (string.IsNullOrEmpty(value))
                value = "";
            // Looks the text up in the GSTEntryMode lookup for LegWorkfileGroup and stores the
            // resulting nullable int.
            GSTEntryMode = new LookupChecker(this, conn, "GSTEntryMode", "LegWorkfileGroup", false, false).Check(value, () => GSTEntryMode, false);
        }

        public override void ValidateAmounts(Connection conn)
        {
            // Entries of 50.00, 5.00 and -55.00 sum to zero and pass. Any nonzero total adds one
            // group error.
            if (Items.Sum(x => x.AmountIncGST) != 0)
                Writebacks.AddError(conn, "Total Amount of records does not equal 0.", RecordIndex, 1);

        }

        protected override void OnValidate(Connection conn, Dictionary<System.Reflection.PropertyInfo, DataChecker> dataCheckerCache)
        {
            base.OnValidate(conn, dataCheckerCache);
            // Checked against GroupDate after the base validation has run.
            ValidateDates(conn, GroupDate);
        }

        public override void Insert(Connection conn, string legWorkfileUniq, Action<IDbCommand> addParams = null)
        {
            // GSTEntryMode is typed Int32 explicitly, so the parameter keeps its type when the
            // mode is null.
            base.Insert(conn, legWorkfileUniq, cmd => cmd.AddParam("@FromDate", FromDate)
                                                         .AddParam("@ToDate", ToDate)
                                                         .AddParam("@GSTEntryMode", GSTEntryMode, DbType.Int32));
        }
    }
}
