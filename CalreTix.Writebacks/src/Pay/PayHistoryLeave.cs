/*
 * Imports one leave history row per record. Columns map to properties by their From index, and the
 * FK attributes mark which codes refer to other tables. On validation, the base checks run first.
 * A database count then confirms that the person, leave type and classification are linked through
 * a leave entry on a current employee classification. If they are not, an error is recorded
 * against the row.
 */
using System;
using System.Collections.Generic;

namespace CalreTix.Writebacks.Pay
{
    /// <summary>
    /// Leave history import; the person, leave type and classification must form a leave link on a
    /// current employee classification.
    /// </summary>
    public class PayHistoryLeave : BasicBase
    {
        [From(0), FK(typeof(Common.Person), true)]
        public string PersonId { get; set; }
        [From(1)]
        [FK("PayLeaveType", true)]
        public string LeaveTypeCode { get; set; }
        [From(2)]
        [FK(typeof(PayClassification), true)]
        public string PayClassificationCode { get; set; }
        [From(3), FK(typeof(PayCostCentre), true)]
        public string PayCostCentreId { get; set; }
        [From(4)]
        public decimal UsedHours { get; set; }
        [From(5)]
        public decimal PrevQual { get; set; }
        [From(6)]
        public decimal PrevHours { get; set; }
        [From(7)]
        public decimal PrevDays { get; set; }
        [From(8)]
        public decimal CurrQual { get; set; }
        [From(9)]
        public decimal CurrHours { get; set; }
        [From(10)]
        public decimal CurrDays { get; set; }
        [From(11)]
        public int CurrCounts { get; set; }
        [From(12)]
        public int CurrUncertDays { get; set; }

        protected override void OnValidate(Connection conn, Dictionary<System.Reflection.PropertyInfo, DataChecker> dataCheckerCache)
        {
            // The base validation runs before the combination query, so its checks are recorded
            // even when the combination also fails.
            base.OnValidate(conn, dataCheckerCache);
            ValidatePersonLeaveClassCombo(conn);
        }

        /// <summary>
        /// Only employee classifications with no EndDate count, so history cannot be loaded against
        /// an ended classification.
        /// </summary>
        private void ValidatePersonLeaveClassCombo(Connection conn)
        {
            // The three tables are joined to find leave links for the given codes. If the person
            // or classification code matches no row, its subquery yields NULL, the comparison is
            // never true and the count is 0.
            int count = conn.FetchCount(
@"
                SELECT COUNT(*) 
                FROM       PayEmployeeClass ec 
                INNER JOIN PayEmpClassLeave ecl ON ecl.PayEmployeeClassUniq = ec.PayEmployeeClassUniq 
                INNER JOIN PayLeaveType     lt  ON lt.PayLeaveTypeUniq      = ecl.PayLeaveTypeUniq 
                WHERE      lt.code                  = ? 
                AND        ec.PersonUniq            = (SELECT PersonUniq FROM Person WHERE PersonId = ?) 
                AND        ec.PayClassificationUniq = (SELECT PayClassificationUniq FROM PayClassification WHERE Code = ?) 
                AND        ec.EndDate IS NULL",
                cmd =>
                {
                    // Parameters are positional and must stay in the order of the placeholders:
                    // leave type, person, classification.
                    cmd.AddParam("@LeaveTypeCode", LeaveTypeCode)
                       .AddParam("@PersonId", PersonId)
                       .AddParam("@ClassificationCode", PayClassificationCode);
                });
            // Any count of one or more passes, so duplicate leave links are accepted. The error is
            // always attached to PersonId, even when the leave type or classification is the
            // mismatched value.
            if (count < 1)
                Writebacks.AddError(conn, this, () => PersonId, string.Format("Person '{0}', Leave Type '{1}' and Classfication Code '{2}' is not a valid combination.", PersonId, LeaveTypeCode, PayClassificationCode));
        }
    }
}
