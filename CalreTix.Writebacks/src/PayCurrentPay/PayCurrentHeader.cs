/*
 * Groups current pay item rows by PersonId into one header per person. Validation checks the
 * person against every distinct period schedule code found in that person's items, then validates
 * each item. Insert calls the header stored procedure with the person and the summed item totals,
 * then saves the items and returns how many there were.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Reflection;

namespace CalreTix.Writebacks.PayCurrentPay
{
    public class PayCurrentHeader : BasicBase
    {
        [From(0)]
        [FK("Person", false)]
        public string PersonId { get; set; }

        [From(7)]
        [FK("PayPeriodSchedule", false)]
        public string PeriodScheduleCode { get; set; }

        public Table<PayCurrentPayitem> CurrentPayItems { get; set; }

        /// <summary>
        /// Loads every PayCurrentPayitem row from the connection; e.g. rows for persons A, B, A
        /// give two headers, A holding two items. An empty table gives an empty list.
        /// </summary>
        public static List<PayCurrentHeader> CreatePayCurrentHeaders(Connection conn)
        {
            var rows = new Table<PayCurrentPayitem>(conn).Rows;
            return rows.GroupBy(x => x.Object.PersonId).Select(y => new PayCurrentHeader(y.ToArray())).ToList();
        }

        /// <summary>
        /// Groups from GroupBy are never empty, so payItems[0] always exists on the path through
        /// CreatePayCurrentHeaders.
        /// </summary>
        public PayCurrentHeader(Row<PayCurrentPayitem>[] payItems)
        {
            // The period code comes from the first row only.
            RecordIndex = payItems[0].Object.RecordIndex;
            PersonId = payItems[0].Object.PersonId;
            PeriodScheduleCode = payItems[0].Object.PeriodScheduleCode;
            // The items get their own table so Insert can save them in one call.
            CurrentPayItems = new Table<PayCurrentPayitem>(payItems);
        }

        public int Insert(Connection conn)
        {
            // Uses each item's Total; e.g. 2 units at 10.50 plus 3 units with no rate gives 21.00
            // + 3.00 = 24.00.
            decimal realTotal = CurrentPayItems.Rows.Sum(x => x.Object.Total);
            conn.ExecuteScalarProc("_PayCurrentHeaderInsert_WB", cmd => cmd.AddParam("PersonId", PersonId).AddParam("RealTotal", realTotal));
            // The items are saved only after the header procedure has run, with useTransactions
            // set to false.
            CurrentPayItems.Save(conn, useTransactions: false);
            // Returns the number of item rows, so the wrapper's sum counts items, not headers.
            return CurrentPayItems.Rows.Length;
        }


        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            // Checks each distinct period code among the items, not just the header's
            // PeriodScheduleCode taken from the first row.
            foreach (var periodScheduleCode in CurrentPayItems.Rows.Select(x => x.Object.PeriodScheduleCode).Distinct())
                ValidatePersonId(conn, periodScheduleCode);
            CurrentPayItems.Rows.ForEach(x => x.Object.Validate(conn, dataCheckerCache));
        }

        private void ValidatePersonId(Connection conn, string periodScheduleCode)
        {
            
            var result = conn.FetchCount(
                @"SELECT COUNT(*) FROM Person  p
              INNER JOIN PayEmployee       emp ON emp.PersonUniq = p.PersonUniq
              INNER JOIN PayPeriodSchedule ps  ON emp.PayPeriodScheduleUniq = ps.PayPeriodScheduleUniq
              WHERE p.PersonId = ?
                AND ps.Code    = ?",
                cmd => cmd.AddParam("PersonId", PersonId).AddParam("PeriodScheduleCode", periodScheduleCode));
            // Exactly one joined row is required; zero, or several PayEmployee rows for the
            // person, both add the error.
            if(result != 1)
                Writebacks.AddError(conn, this, () => PersonId
                               , $"Person Id {PersonId} and Period {periodScheduleCode} is not a valid combination.");
        }
    }
}
