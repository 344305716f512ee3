/*
 * A v2 current pay item read from nine positional columns, with cost centre, pay item and pay
 * split checked as foreign keys. Total multiplies units by the rate, or by 1 when the rate is
 * missing, and rounds to two places, leaving Loading out. Validation checks ClassificationCode
 * against the person's open classifications and lists those codes when it fails.
 */
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CalreTix.Writebacks.Pay;

namespace CalreTix.Writebacks.PayCurrentPay
{
    public class PayCurrentPayitem_v2 : BasicBase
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
        /// Column 8 is the one column v2 adds over PayCurrentPayitem.
        /// </summary>
        [From(8)]
        [FK(typeof(PaySplit), true)]
        public string PaySplitCode { get; set; }

        /// <summary>
        /// Math.Round on a decimal rounds halves to even; e.g. 3 units at 10.005 is 30.015, which
        /// becomes 30.02, and with no rate the result is just Units.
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
            // Only classifications with a null EndDate count, so ended ones are not accepted.
            var data = conn.ExecuteReader(
                @"SELECT cl.Code, cl.Description
                           FROM       Person            p
                           INNER JOIN PayEmployee       e  ON p .PersonUniq            = e.PersonUniq
                           INNER JOIN PayEmployeeClass  ec ON ec.PersonUniq            = e.PersonUniq
                           INNER JOIN PayClassification cl ON ec.PayClassificationUniq = cl.PayClassificationUniq
                           WHERE ec.EndDate IS NULL
                             AND p .PersonId = ?", cmd => cmd.AddParam("PersonId", PersonId));

            // Codes are compared with ordinal string equality, so case and spacing must match;
            // with no open classifications every code fails.
            if (!data.Any(x => (string)x[0] == ClassificationCode))
            {
                var classesString = data.Select(x => (string)x[0]).Aggregate(", ");
                var message = $"Person {PersonId} and Classification {ClassificationCode} is not valid. Valid Classifications are {classesString}";
                // Reports against the record index and the column index of ClassificationCode.
                Writebacks.AddError(conn, message, RecordIndex, GetIndex(() => ClassificationCode));
            }


        }


    }
}
