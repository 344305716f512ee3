/*
 * Describes one classification assignment for an employee, identified by PersonId and Sequence. It
 * ties the employee to a pay classification, a PayCostCentre, a split and a location, and adds the
 * working pattern, dates, and experience and load figures. Only StartDate, EndDate and ExpDate are
 * nullable; the remaining numbers and flags are plain value types that default to zero.
 */
using System;
using md.Types;

using CalreTix.Writebacks.Leg;
using CalreTix.Writebacks.Crd;
using CalreTix.Writebacks.Pay;
using md.Library;
using CalreTix.Writebacks.Common;

namespace CalreTix.Writebacks.Pay
{
    #region PayEmployeeClass bespoke
    public class PayEmployeeClass : BasicBase
    {
        [From(0)]
        [FK(typeof(PayEmployee), true)]
        public string PersonId { get; set; }

        [From(1)]
        public int Sequence { get; set; }

        [From(2)]
        [FK(typeof(PayClassification), true)]
        public string ClassificationCode { get; set; }

        [From(3)]
        [FK(typeof(PayCostCentre), true)]
        public string CostCentreCode { get; set; }

        [From(4)]
        [FK("PaySplit", true)]
        public string PaySplitCode { get; set; }

        [From(5)]
        [FK("Location", true)]
        public string LocationCode { get; set; }

        /// <summary>
        /// ClassificationLveAcc is a second PayClassification reference, independent of
        /// ClassificationCode at position 2, though both point at the same type.
        /// </summary>
        [From(6)]
        [FK(typeof(PayClassification), true)]
        public string ClassificationLveAcc { get; set; }

        [From(7)]
        [DbEnum(0)]
        public int LeaveAccrualFlag { get; set; }

        [From(8)]
        [DbEnum(0)]
        public int EmpTypeFlag { get; set; }

        [From(9)]
        public decimal HoursPerWeek { get; set; }

        [From(10)]
        public int DaysPerWeek { get; set; }

        [From(11)]
        public DateTime? StartDate { get; set; }

        [From(12)]
        public DateTime? EndDate { get; set; }

        [From(13)]
        [DbEnum(0)]
        public int CasualTerm { get; set; }

        [From(14)]
        [DbEnum(0)]
        public int ExpTypeFlag { get; set; }

        [From(15)]
        public DateTime? ExpDate { get; set; }

        /// <summary>
        /// ExpLevel is an int, while the three hour totals that follow are decimals, so fractional
        /// hours are kept.
        /// </summary>
        [From(16)]
        public int ExpLevel { get; set; }

        [From(17)]
        public decimal ExpHoursOpen { get; set; }

        [From(18)]
        public decimal ExpHoursHere { get; set; }

        [From(19)]
        public decimal ExpHoursExtnl { get; set; }

        /// <summary>
        /// Load and base figures come as two pairs, current year at 20–21 and current pay at 22–23,
        /// with each load placed just before its base.
        /// </summary>
        [From(20)]
        public decimal CurrYrLoad { get; set; }

        [From(21)]
        public decimal CurrYrBase { get; set; }

        [From(22)]
        public decimal CurrPayLoad { get; set; }

        [From(23)]
        public decimal CurrPayBase { get; set; }

        [From(24)]
        public decimal TermBasisDollars { get; set; }
    }
    #endregion
}
