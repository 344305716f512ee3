/*
 * Validates an employee's pay item override under one classification. After base validation, the
 * employee and classification must already be paired in PayEmployeeClass. RateFlag then decides
 * whether EffectiveDate and Rate are required or forbidden. A RateFlag of 0 forbids both, and any
 * other value, including null, requires both, because null == 0 is false.
 */
using System;
using System.Collections.Generic;

namespace CalreTix.Writebacks.Pay
{
    public class PayEmpClassPayitem : BasicBase
    {
        [From(0), FK(typeof(PayEmployee), true)]
        public string EmployeeId { get; set; }
        [From(1), FK(typeof(PayClassification), true)]
        public string ClassificationCode { get; set; }
        [From(2), FK("PayPayitem", true)]
        public string PayitemCode { get; set; }
        [From(3), DbEnum(0)]
        public int? RateFlag { get; set; }
        [From(4), DbEnum(0)]
        public int? RosFlag { get; set; }
        [From(5)]
        public DateTime? EffectiveDate { get; set; }
        [From(6)]
        public decimal? Rate { get; set; }

        protected override void OnValidate(Connection conn, Dictionary<System.Reflection.PropertyInfo, DataChecker> dataCheckerCache)
        {
            base.OnValidate(conn, dataCheckerCache);

            ValidateEmployeeClass(conn);
            ValidateEffectDate(conn, RateFlag == 0);
            ValidateRate(conn, RateFlag == 0);
        }

        private void ValidateEmployeeClass(Connection conn)
        {
            // The ? markers bind by position, person id first and classification code second. The
            // person is resolved through PayEmployee joined to Person on PersonId.
            int count = conn.FetchCount(
@"SELECT COUNT(*) 
FROM PayEmployeeClass 
WHERE PersonUniq     = (SELECT TOP 1 PayEmployee.PersonUniq 
                        FROM PayEmployee 
                        INNER JOIN Person ON Person.PersonUniq = PayEmployee.PersonUniq
                        WHERE Person.PersonId = ?)
AND PayClassificationUniq = (SELECT TOP 1 PayClassification.PayClassificationUniq
                             FROM PayClassification
                             WHERE PayClassification.Code = ?)",
                   cmd => cmd.AddParam("@PersonId", EmployeeId)
                             .AddParam("@PayClassificationCode", ClassificationCode));

            // When either subquery finds nothing, its comparison matches no rows and the count is
            // 0. That case is reported against EmployeeId like any missing pairing.
            if (count < 1)
                Writebacks.AddError(conn, this, () => EmployeeId, string.Format("Employee {0} and Classification {1} is not valid.", EmployeeId, ClassificationCode));
        }

        private void ValidateEffectDate(Connection conn, bool allowNulls)
        {
            ValidateInternal(conn, allowNulls, EffectiveDate, () => EffectiveDate);
        }

        private void ValidateRate(Connection conn, bool allowNulls)
        {
            ValidateInternal(conn, allowNulls, Rate, () => Rate);
        }

        /// <summary>
        /// Nullable values arrive boxed, so an empty DateTime? or decimal? equals null here.
        /// Because allowNulls splits the two checks, at most one error is added per call.
        /// </summary>
        private void ValidateInternal(Connection conn, bool allowNulls, object value, System.Linq.Expressions.Expression<Func<object>> func)
        {
            if (!allowNulls && value == null)
                Writebacks.AddError(conn, this, func, string.Format("When Override Rate is set to 'Yes' then {0} must have a value.", GetFriendlyName(conn, func)));
            if (allowNulls && value != null)
                Writebacks.AddError(conn, this, func, string.Format("When Override Rate is set to 'No' then {0} must not have a value.", GetFriendlyName(conn, func)));
        }
    }
}
