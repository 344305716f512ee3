/*
 * Builds one delete header from each row of the PayCurrentPayitemDelete table, checks that the
 * person is a pay employee, and calls the delete stored procedure for that person. Rows are not
 * grouped here.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace CalreTix.Writebacks.PayCurrentPay
{
    public class PayCurrentHeaderDelete : BasicBase
    {
        [From(0)]
        [FK("Person", false)]
        public string PersonId { get; set; }

        public PayCurrentHeaderDelete(Row<PayCurrentPayitemDelete> payItem)
        {
            RecordIndex = payItem.Object.RecordIndex;
            PersonId = payItem.Object.PersonId;
        }

        /// <summary>
        /// Each row becomes its own header, so a PersonId listed twice gives two headers, two
        /// validations and two procedure calls.
        /// </summary>
        public static List<PayCurrentHeaderDelete> CreatePayCurrentHeaderDeletes(Connection conn)
        {
            var rows = new Table<PayCurrentPayitemDelete>(conn).Rows;
            return rows.Select(y => new PayCurrentHeaderDelete(y)).ToList();
        }

        public int Insert(Connection conn)
        {
            conn.ExecuteScalarProc("_PayCurrentHeaderDelete_WB", cmd => cmd.AddParam("PersonId", PersonId));
            // Counts one per header, whatever the procedure returned.
            return 1;
        }


        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            ValidatePersonId(conn);
        }

        private void ValidatePersonId(Connection conn)
        {

            var result = conn.FetchCount(
                @"SELECT COUNT(*) FROM Person  p
              INNER JOIN PayEmployee       emp ON emp.PersonUniq = p.PersonUniq
              WHERE p.PersonId = ?",
                cmd => cmd.AddParam("PersonId", PersonId));
            // The person must join to exactly one PayEmployee row; none or several both fail.
            if (result != 1)
                Writebacks.AddError(conn, this, () => PersonId
                               , $"Person Id {PersonId} is not valid.");
        }
    }
}
