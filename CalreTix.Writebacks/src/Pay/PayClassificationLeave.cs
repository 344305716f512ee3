/*
 * Rejects a classification-to-leave-definition link when another definition of the same leave type
 * on the same classification holds the same non-zero value in one of the four employment flags.
 * Each row first checks itself against rows already in the database with SQL in OnValidate. The
 * PayClassificationLeaves table then compares every pair of rows in the current batch through
 * CompareFlag. LeaveTypeUniq looks up and caches the leave type behind a row's definition, so
 * those pairwise checks can match different definitions that share a type.
 */
using System;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using System.Reflection;
using System.Linq.Expressions;

namespace CalreTix.Writebacks.Pay
{
    public class PayClassificationLeave : BasicBase
    {
        /// <summary>
        /// Cache for LeaveTypeUniq; it stays null until a lookup finds a row, so a lookup that
        /// finds nothing is repeated on the next call.
        /// </summary>
        private string m_leaveTypeUniq;
        private const string s_error = "Another Leave Definition already has <pname> set to Yes. There cannot be more than one linked Leave Type on a Classification which has <pname> set to Yes.";

        [From(0), FK(typeof(PayClassification), true)]
        public string Classification { get; set; }
        [From(1), FK("PayLeaveDefinition", true)]
        public string LeaveDefinition { get; set; }
        [From(2), FK("PayGroupitem", true)]
        public string Group { get; set; }
        [From(3), DbEnum(0)]
        public int? FulltimeFlag { get; set; }
        [From(4), DbEnum(0)]
        public int? ParttimeFlag { get; set; }
        [From(5), DbEnum(0)]
        public int? CasualFlag { get; set; }
        [From(6), DbEnum(0)]
        public int? ContractFlag { get; set; }

        /// <summary>
        /// Each flag is checked on its own, so one row can collect up to four errors.
        /// </summary>
        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            ValidateProp(conn, () => FulltimeFlag,  FulltimeFlag);
            ValidateProp(conn, () => ParttimeFlag,  ParttimeFlag);
            ValidateProp(conn, () => CasualFlag,    CasualFlag);
            ValidateProp(conn, () => ContractFlag,  ContractFlag);
        }

        private void ValidateProp(Connection conn, Expression<Func<object>> prop, int? intvalue)
        {
            // Null and zero flags are skipped; only a non-zero value can conflict with another
            // row.
            if (!intvalue.HasValue || (intvalue.HasValue && intvalue.Value == 0))
                return;

            // The name taken from the expression is spliced in as the column to compare, so each
            // flag property must match a PayClassificationLeave column name.
            string propName = prop.GetName();
            // Counts rows on the same classification whose definition has this definition's leave
            // type but is a different definition. The row must also be in the same group, where
            // both are null or the group is the one with this code, and hold the same flag value.
            string sql = string.Format(
                @"SELECT COUNT(*)
                                      FROM PayClassificationLeave   leave
                                      INNER JOIN PayLeaveDefinition defn  ON defn.PayLeaveDefinitionUniq = leave.PayLeaveDefinitionUniq
                                      INNER JOIN PayLeaveType       ltype ON ltype.PayLeaveTypeUniq = defn.PayLeaveTypeUniq
                                      WHERE leave.PayClassificationUniq =  (SELECT FIRST PayClassificationUniq  FROM PayClassification  WHERE Code = ?)
                                        AND defn.PayLeaveTypeUniq       =  (SELECT FIRST PayLeaveTypeUniq       FROM PayLeaveDefinition WHERE Code = ?)
                                        AND defn.PayLeaveDefinitionUniq <> (SELECT FIRST PayLeaveDefinitionUniq FROM PayLeaveDefinition WHERE Code = ?)
                                      AND
                                      (
                                          (? IS     NULL AND leave.PayGroupitemUniq IS NULL) OR
                                          (? IS NOT NULL AND leave.PayGroupitemUniq = (SELECT PayGroupitemUniq FROM PayGroupitem WHERE Code = ?))
                                      )
                                      AND {0} = ?", propName);
            // Parameters bind to the ? markers by position, so the order matters. First the
            // classification, then the definition twice (leave type, then the excluded
            // definition), then the group three times (IS NULL, IS NOT NULL, code lookup), and
            // last the flag value.
            int count = conn.FetchCount(sql, cmd =>
            {
                cmd
                    .AddParam("@Classification", Classification)
                    .AddParam("@LeaveDefinition", LeaveDefinition)
                    .AddParam("@LeaveDefinition", LeaveDefinition)

                    .AddParam("@Group", Group)
                    .AddParam("@Group", Group)
                    .AddParam("@Group", Group)

                    .AddParam("@" + propName, intvalue.Value);
            });
            if (count >= 1)
                Writebacks.AddError(conn, this, prop, s_error);

        }

        /// <summary>
        /// Returns the PayLeaveTypeUniq of the definition whose Code is LeaveDefinition, or null
        /// when no row comes back; a found value is kept in m_leaveTypeUniq and reused.
        /// </summary>
        public string LeaveTypeUniq(Connection conn)
        {
            if (string.IsNullOrEmpty(m_leaveTypeUniq))
            {
                var rows = conn.ExecuteReader("SELECT PayLeaveTypeUniq FROM PayLeaveDefinition WHERE Code = ?", cmd => cmd.AddParam("@LeaveCode", LeaveDefinition));
                if (rows != null && rows.Count() > 0 && rows.First().Count() > 0)
                    m_leaveTypeUniq = (string)rows.First().First();
            }
            return m_leaveTypeUniq;
        }

        public void CompareFlag(Connection conn, PayClassificationLeave inner)
        {
            // are there any other committed rows with same Classification & LeaveTypeUniq that 
            // contain a flag set to Yes which currently set to Yes?
            if (string.Equals(Classification, inner.Classification) &&
                string.Equals(LeaveTypeUniq(conn), inner.LeaveTypeUniq(conn)))
            {
                // A flag is reported only when both rows hold the same non-zero value: 1 and 1
                // clash, while 1 and 0 or 1 and 2 do not. Group plays no part here, and only this
                // row receives the error.
                if (FulltimeFlag == inner.FulltimeFlag && FulltimeFlag.GetValueOrDefault() != 0)
                    Writebacks.AddError(conn, this, () => FulltimeFlag, s_error);
                if (ParttimeFlag == inner.ParttimeFlag && ParttimeFlag.GetValueOrDefault() != 0)
                    Writebacks.AddError(conn, this, () => ParttimeFlag, s_error);
                if (CasualFlag == inner.CasualFlag && CasualFlag.GetValueOrDefault() != 0)
                    Writebacks.AddError(conn, this, () => CasualFlag, s_error);
                if (ContractFlag == inner.ContractFlag && ContractFlag.GetValueOrDefault() != 0)
                    Writebacks.AddError(conn, this, () => ContractFlag, s_error);
            }
        }
    }

    /// <summary>
    /// Table of leave links whose validation adds the in-batch pairwise check after the base table
    /// validation.
    /// </summary>
    public class PayClassificationLeaves : Table<PayClassificationLeave>
    {
        public PayClassificationLeaves(Connection conn) : base(conn)
        {

        }
        
        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            // The loops below visit each ordered pair, so a clashing pair is reported on both
            // rows, once from each side.
            base.OnValidate(conn, dataCheckerCache);

            // When there is more than one row in the table, check
            // to see they don't have a flag = Yes when comparing each
            // row which is the same as the other - except for the flags.
            foreach (var leave in Leaves)
                foreach (var inner in Leaves.Where(x => x != leave))
                    leave.CompareFlag(conn, inner);
        }

        public IEnumerable<PayClassificationLeave> Leaves
        {
            get
            {
                // Unwraps the row objects from Rows; the Select is deferred and re-runs on each
                // enumeration.
                return this.Rows.Select(x => x.Object);
            }
        }
    }
}
