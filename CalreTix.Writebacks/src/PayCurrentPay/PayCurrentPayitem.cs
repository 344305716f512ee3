/*
 * A current pay item read from eight positional columns, with cost centre and pay item checked as
 * foreign keys. Total is units times rate, rounded to two places, and Loading is not part of it.
 * Validation checks that ClassificationCode is one of the person's open classifications and, if
 * not, lists the ones that are open.
 */
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CalreTix.Writebacks.Pay;

namespace CalreTix.Writebacks.PayCurrentPay
{
    public class PayCurrentPayitem : BasicBase
    {
        [From(0)]
        public string PersonId { get; set; }

        [From(1)]
        public string ClassificationCode { get; set; }

        [From(2)]
        [FK(typeof(PayCostCentre), true)]
        public string CostCentreCode { get; set; }

        [From(3)]
        [FK("PayPayitem", true)]
        public string PayitemCode { get; set; }

        [From(4)]
        public decimal Units { get; set; }

        [From(5)]
        public decimal? Rate { get; set; }

        [From(6)]
        public decimal? Loading { get; set; }

        [From(7)]
        public string PeriodScheduleCode { get; set; }


        /// <summary>
        /// A missing rate counts as 1, so Total equals Units; Math.Round on a decimal rounds halves
        /// to even, e.g. 2.5 units at 0.01 is 0.025, which becomes 0.02.
        /// </summary>
        public decimal Total
        {
            get
            {
                return System.Math.Round(Units * (Rate.HasValue ? Rate.Value : 1), 2);
            }
        }
        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            ValidateClassCode(conn);
        }

        private void ValidateClassCode(Connection conn)
        {
            // Fetches the person's classifications whose EndDate is null, that is, those still
            // open.
            var data = conn.ExecuteReader(
                @"SELECT cl.Code, cl.Description
                           FROM       Person            p
                           INNER JOIN PayEmployee       e  ON p .PersonUniq            = e.PersonUniq
                           INNER JOIN PayEmployeeClass  ec ON ec.PersonUniq            = e.PersonUniq
                           INNER JOIN PayClassification cl ON ec.PayClassificationUniq = cl.PayClassificationUniq
                           WHERE ec.EndDate IS NULL
                             AND p .PersonId = ?", cmd => cmd.AddParam("PersonId", PersonId));

            // Codes are compared with ordinal string equality, so case and trailing spaces must
            // match exactly; a person with no open classifications fails every code.
            if (!data.Any(x => (string)x[0] == ClassificationCode))
            {
                var classesString = data.Select(x => (string)x[0]).Aggregate(", ");
                var message = $"Person {PersonId} and Classification {ClassificationCode} is not valid. Valid Classifications are {classesString}";
                // Reports by record index and the column index of ClassificationCode rather than
                // by property expression.
                Writebacks.AddError(conn, message, RecordIndex, GetIndex(() => ClassificationCode));
            }


        }
    }
}
