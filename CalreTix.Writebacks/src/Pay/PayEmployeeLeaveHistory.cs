/*
 * Holds one leave-history row for an employee. On validation it requires both dates and rejects
 * the row when PayEmployeeLeave already has a leave for the same person that overlaps its range.
 */
using System;

namespace CalreTix.Writebacks.Pay
{
    public class PayEmployeeLeaveHistory : BasicBase
    {
        [From(0), FK(typeof(PayEmployee))]
        public string EmployeeId { get; set; }
        [From(1), FK("PayLeaveType")]
        public string LeaveTypeCode { get; set; }
        [From(2)]
        public DateTime? StartDate { get; set; }
        [From(3)]
        public DateTime? EndDate { get; set; }
        [From(4)]
        public decimal HoursOfLeave { get; set; }

        protected override void OnValidate(Connection conn, System.Collections.Generic.Dictionary<System.Reflection.PropertyInfo, DataChecker> dataCheckerCache)
        {
            base.OnValidate(conn, dataCheckerCache);
            ValidateEmployeeIdDates(conn);
        }

        private void ValidateEmployeeIdDates(Connection conn)
        {
            // Each missing date adds an error and returns. As a result, at most one missing date
            // is reported, and the overlap query runs only when both dates are set.
            if (!StartDate.HasValue)
            {
                Writebacks.AddError(conn, this, () => StartDate, $"Start Date is required.");
                return;
            }

            if (!EndDate.HasValue)
            {
                Writebacks.AddError(conn, this, () => EndDate, $"End Date is required.");
                return;
            }

            // The placeholders are positional, so the parameters must stay in the order
            // EmployeeId, EndDate, StartDate. An existing leave overlaps when it starts on or
            // before the new end and ends on or after the new start. For example, an existing 1–10
            // March leave and a new 5–15 March range match, because 1 ≤ 15 and 10 ≥ 5.
            var rows = conn.ExecuteReader(
                "SELECT TOP 1 1 " +
                "FROM PayEmployeeLeave " +
                "WHERE PersonUniq = (SELECT Person.PersonUniq " +
                "FROM Person " +
                "INNER JOIN PayEmployee ON Person.PersonUniq = PayEmployee.PersonUniq " +
                "WHERE PersonId = ?) " +
                "AND PayEmployeeLeave.StartDate <= ? " +
                "AND PayEmployeeLeave.EndDate >= ? ",
                cmd => cmd.AddParam("@EmployeeId", this.EmployeeId)
                          .AddParam("@EndDate", this.EndDate.Value)
                          .AddParam("@StartDate", this.StartDate.Value));

            if (rows.Length > 0 && rows[0].Length > 0)
            {
                object value = rows[0][0];
                // An error is added only when the first cell comes back as the integer 1.
                if (value is int && (int)value == 1)
                {
                    Writebacks.AddError(conn, this, () => EmployeeId,
                              $"There is already a Leave that overlaps the date range {StartDate.Value:dd/MM/yyyy} to {EndDate.Value:dd/MM/yyyy} for Employee '{EmployeeId}'.");
                }
            }
        }
    }
}
