/*
 * Groups v2 current pay item rows by PersonId into one header per person. Validation checks the
 * person against every distinct period schedule code used by that person's items, then validates
 * each item. Insert calls the v2 header stored procedure with the person and the summed item
 * totals, saves the items afterwards, and returns the item count.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Reflection;

namespace CalreTix.Writebacks.PayCurrentPay
{
    public class PayCurrentHeader_v2 : BasicBase
    {
        [From(0)]
        [FK("Person", false)]
        public string PersonId { get; set; }

        [From(7)]
        [FK("PayPeriodSchedule", false)]
        public string PeriodScheduleCode { get; set; }

        public Table<PayCurrentPayitem_v2> CurrentPayItems { get; set; }

        /// <summary>
        /// Loads every PayCurrentPayitem_v2 row; e.g. rows for persons A, B, A give two headers, A
        /// holding two items. No rows give an empty list.
        /// </summary>
        public static List<PayCurrentHeader_v2> CreatePayCurrentHeader_v2s(Connection conn)
        {
            var rows = new Table<PayCurrentPayitem_v2>(conn).Rows;
            return rows.GroupBy(x => x.Object.PersonId).Select(y => new PayCurrentHeader_v2(y.ToArray())).ToList();
        }

        /// <summary>
        /// Called from CreatePayCurrentHeader_v2s with non-empty groups, so index 0 is always
        /// present on that path.
        /// </summary>
        public PayCurrentHeader_v2(Row<PayCurrentPayitem_v2>[] payItems)
        {
            // The header takes its record index, person and period from the first row only.
            RecordIndex = payItems[0].Object.RecordIndex;
            PersonId = payItems[0].Object.PersonId;
            PeriodScheduleCode = payItems[0].Object.PeriodScheduleCode;
            // The items are kept in their own table so Insert can save them in one call.
            CurrentPayItems = new Table<PayCurrentPayitem_v2>(payItems);
        }

        public int Insert(Connection conn)
        {
            // Sums each item's rounded Total; e.g. 4 units at 12.25 plus 1 unit with no rate gives
            // 49.00 + 1.00 = 50.00.
            decimal realTotal = CurrentPayItems.Rows.Sum(x => x.Object.Total);
            conn.ExecuteScalarProc("_PayCurrentHeader_v2Insert_WB", cmd => cmd.AddParam("PersonId", PersonId).AddParam("RealTotal", realTotal));
            // Saving follows the header procedure, with useTransactions set to false.
            CurrentPayItems.Save(conn, useTransactions: false);
            // Returns the item count, which the wrapper adds up.
            return CurrentPayItems.Rows.Length;
        }


        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            // Every distinct period code among the items is checked, so items with different
            // periods each need a valid match.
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
            // Exactly one matching row passes; zero or more than one adds the error on PersonId.
            if(result != 1)
                Writebacks.AddError(conn, this, () => PersonId
                               , $"Person Id {PersonId} and Period {periodScheduleCode} is not a valid combination.");
        }
    }
}
