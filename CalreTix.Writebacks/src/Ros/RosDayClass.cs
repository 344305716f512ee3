/*
 * Loads day-class rows, each pairing a code and classification with an optional time, selector and
 * group item, and saves them through a stored procedure while keeping their input order.
 * PreProcess numbers consecutive rows that share a code, classification and time, so that order
 * survives the save. Validation first runs the table-wide rules: each code needs a default-class
 * row, no group item may repeat within a code, classification and time set, and each set must be
 * contiguous. The base checks run after these. SaveInternal then sends every field plus the
 * computed Position to _RosDayClassInsert_WB, one row at a time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace CalreTix.Writebacks.Ros
{
    public class RosDayClass : BasicBase
    {
        [From(0), Uniq]
        public string Code { get; set; }

        [From(1)]
        public string Description { get; set; }

        [From(2)]
        public string ClassificationCode { get; set; } 

        [From(3)]
        public string ClassificationDescription { get; set; }

        [From(4), DbEnum(0)]
        public int ActiveFlag { get; set; }

        [From(5), DbEnum(0)]
        public int CostingRule { get; set; }

        [From(6), FK("PaySelector")]
        public string SelectorCode { get; set; }

        [From(7)]
        public TimeSpan? Time { get; set; }
  
        /// <summary>
        /// Checks only the shape (two digits, a colon, two digits); "25:00" matches, so the range
        /// of hours and minutes is left to TryParseExact below.
        /// </summary>
        private static Regex s_timeValidate = new Regex("\\A\\d{2}:\\d{2}\\Z");
  
        public void SetTime(string value, Connection conn)
        {
            if (String.IsNullOrEmpty(value))
            {
                Time = null;
            }
            else
            {
                //Assume 24hr time for now.
                Match m = s_timeValidate.Match(value);
                if (!m.Success) Writebacks.AddError(conn, this, () => Time, "The given value cannot be converted to a time. Format should be in the form HH:mm in 24hr format.");

                DateTime time;
                if (!DateTime.TryParseExact(value, "HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
                    Writebacks.AddError(conn, this, () => Time, "The given value cannot be converted to a time. Format should be in the form HH:mm in 24hr format.");
            
                Time = time.TimeOfDay;
            }
        }
  
        [From(8), FK("PayGroupitem")]
        public string GroupitemCode { get; set; }
  
        /// <summary>
        /// Not read from a source column. PreProcess fills it with the row's place within a run of
        /// consecutive rows sharing UniqueKey, and SaveInternal passes it to the procedure.
        /// </summary>
        public int Position { get; set; }

        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo,DataChecker> dataCheckerCache)
        {
            base.OnValidate(conn, dataCheckerCache);
            ValidateClassificationCode(conn);
        }

        protected void ValidateClassificationCode(Connection conn)
        {
            // Rows using the default class name are exempt. Any other value must exist as a pay
            // classification, and the checker's own Check still runs afterwards on the same
            // property.
            if (!string.Equals(ClassificationCode, RosDayClasses.DEF_CLASS))
            {
                DataChecker checker = ForeignKeys.PayClassification;
                if (!checker.Exists(conn, ClassificationCode).Item1)
                    Writebacks.AddError(conn, this, () => ClassificationCode, String.Format("This must either be '{0}' or a valid Classification Code.", RosDayClasses.DEF_CLASS));

                checker.Check(conn, this, () => ClassificationCode, false);
            }
        }

        public static DataChecker FK
        {
            get { return new DataChecker<RosDayClass>("Unknown <fname> '<value>'"); }            
        }

        /// <summary>
        /// Joins Code, ClassificationCode and Time with spaces, and a null Time gives an empty
        /// string: Code "A", class "Def. Class" and no time yield "A Def. Class ". PreProcess and
        /// ValidateGroup compare rows by this key.
        /// </summary>
        public string UniqueKey
        {
            get
            {
                return this.Code + " " + this.ClassificationCode + " " + this.Time.ToString();
            }
        }
    }

    public class RosDayClasses : Table<RosDayClass>
    {
        public const string DEF_CLASS = "Def. Class";
        public RosDayClasses(Connection conn) : base(conn) { }
        
        protected override void PreProcess(Connection conn)
        {
            base.PreProcess(conn);

            //Set the row position so we can remember top to bottom ordering.
            int pos = 0;
            string lastUniqKey = null;
            foreach (RosDayClass cl in Classes)
            {
                // The position restarts whenever the key differs from the previous row's, so keys
                // A, A, B, A get positions 0, 1, 0, 0; only adjacent rows count.
                if (String.IsNullOrEmpty(lastUniqKey) || !string.Equals(lastUniqKey, cl.UniqueKey)) pos = 0;
                cl.Position = pos;
                lastUniqKey = cl.UniqueKey;
                pos++;
            }
        }
        
        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            ValidateDefaultClass(conn);
            ValidateNoDoubles(conn);
            ValidateGroup(conn);
            base.OnValidate(conn, dataCheckerCache);
        }

        private void ValidateNoDoubles(Connection conn)
        {
            //Ensure that there are no double up records
            var codesGroup = (from x in Classes where x.Time != null 
                              group x by x.Code + " " + x.ClassificationCode + " " + x.Time.ToString()); //Group by Code and Time

            //Now check that each group contains unique Groupitems.
            var codesGroupWithDoubles = codesGroup.Where(x => !x.IsUnique(y => y.GroupitemCode));
            // Only rows with a Time are grouped, which is why first.Time.Value below cannot be
            // null. Each group whose GroupitemCode values fail IsUnique produces one error, placed
            // on the first row's GroupitemCode cell.
            foreach (var gp in codesGroupWithDoubles)
            {
                RosDayClass first = gp.FirstOrDefault();
                if (first != null) Writebacks.AddError(conn, 
                                      string.Format("This group with Code '{0}' and Classification '{1}' and Time '{2}' has duplicate Groupitems. Duplicates are not allowed.",
                                                        first.Code, first.ClassificationCode, first.Time.Value.ToShortTimeString()), first.RecordIndex, first.GetIndex(nameof(first.GroupitemCode)));
            }
        }

        private void ValidateDefaultClass(Connection conn)
        {
            //First Ensure that at least one "Def. Class" record exists for each group.
            bool groupHasDefClass = Classes.GroupBy(x => x.Code).All(x => x.Any(y => string.Equals(y.ClassificationCode, DEF_CLASS)));                    
            
            // Grouping is by Code alone and the class name comparison is exact and case-sensitive,
            // so a code whose rows use "def. class" fails. The loop then reports once per failing
            // code, at its first row's Code cell.
            if (!groupHasDefClass)
            {
                foreach (var badGroup in Classes.GroupBy(x => x.Code).Where(x => x.All(y => !string.Equals(y.ClassificationCode, DEF_CLASS))))
                {
                    RosDayClass clFail = badGroup.FirstOrDefault();
                    if (clFail != null) Writebacks.AddError(conn, String.Format("This group with Code '{1}' does not have an item using the '{0}'", DEF_CLASS, clFail.Code),
                                                            clFail.RecordIndex, clFail.GetIndex(nameof(clFail.Code)));
                }
            }
        }

        private void ValidateGroup(Connection conn)
        {
            List<string> ids = new List<string>();

            string lastID = null;
 
            //Validate that the rows are ordered by group ie. no A 1 Rd, B 1 Rd, A 2 Rd
            foreach (RosDayClass row in this.Classes)
            {
                // A key seen before but not on the previous row means its run was split. For keys
                // A, B, A the third row is reported, while repeated A rows one after another are
                // accepted.
                if ((String.IsNullOrEmpty(lastID) || lastID != row.UniqueKey) && ids.Contains(row.UniqueKey))
                {
                    Writebacks.AddError(conn, "This Code is not grouped. Codes must be grouped together and ordered in the desired Time / Classification Code / Groupitem.", row.RecordIndex, row.GetIndex("Code"));
                }
                lastID = row.UniqueKey;
                if (!ids.Contains(row.UniqueKey)) ids.Add(row.UniqueKey);
            }
        }

        protected override void SaveInternal(Connection conn, Row<RosDayClass> row)
        {
            // Each row is saved by its own call to the procedure, with Time sent as DbType.Time
            // and Position carrying the order computed in PreProcess.
            conn.ExecuteScalarProc("_RosDayClassInsert_WB", 
            (cmd) =>
                {
                    cmd.AddParam("@Code", row.Object.Code);
                    cmd.AddParam("@Description", row.Object.Description);
                    cmd.AddParam("@ClassificationCode", row.Object.ClassificationCode);
                    cmd.AddParam("@ClassificationDescription", row.Object.ClassificationDescription);
                    cmd.AddParam("@ActiveFlag", row.Object.ActiveFlag);
                    cmd.AddParam("@CostingRule", row.Object.CostingRule);
                    cmd.AddParam("@SelectorCode", row.Object.SelectorCode);
                    cmd.AddParam("@Time", row.Object.Time, DbType.Time); 
                    cmd.AddParam("@GroupitemCode", row.Object.GroupitemCode); 
                    cmd.AddParam("@Position", row.Object.Position); 
                });
        }

        /// <summary>
        /// Projects the loaded rows to their objects in row order, which PreProcess and
        /// ValidateGroup rely on.
        /// </summary>
        private IEnumerable<RosDayClass> Classes
        {
            get
            {
                return from x in Rows select x.Object;
            }
        }
    }   
}
