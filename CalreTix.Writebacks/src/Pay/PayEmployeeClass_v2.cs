/*
 * Maps a person's classification row from source positions 0 to 26, one property per position.
 * Foreign keys are declared either by type or by table name, and the integer flags carry DbEnum
 * checks.
 */
using CalreTix.Writebacks.Common;
using System;

namespace CalreTix.Writebacks.Pay
{
    public class PayEmployeeClass_v2 : BasicBase
    {

        /// <summary>
        /// PersonId is keyed to PayEmployee by type, while PaySplitCode and LocationCode below are
        /// keyed by table name.
        /// </summary>
        [From(0), FK(typeof(PayEmployee))]
        public string PersonId { get; set; }

        [From(1)]
        public int Sequence { get; set; }

        [From(2), FK(typeof(PayClassification))]
        public string ClassificationCode { get; set; }

        [From(3), FK(typeof(PayCostCentre))]
        public string CostCentreCode { get; set; }

        [From(4), FK("PaySplit")]
        public string PaySplitCode { get; set; }

        [From(5), FK("Location")]
        public string LocationCode { get; set; }

        /// <summary>
        /// ClassificationLveAcc is also keyed to PayClassification, so it holds a classification
        /// code separate from ClassificationCode.
        /// </summary>
        [From(6), FK(typeof(PayClassification))]
        public string ClassificationLveAcc { get; set; }

        /// <summary>
        /// Integer flags marked DbEnum with NotInDb are checked through that attribute, not through
        /// a foreign key.
        /// </summary>
        [From(7), DbEnum(DbEnumCheckType.NotInDb)]
        public int LeaveAccrualFlag { get; set; }

        [From(8), DbEnum(DbEnumCheckType.NotInDb)]
        public int EmpTypeFlag { get; set; }


        [From(9)]
        public int DaysPerWeek { get; set; }

        /// <summary>
        /// Only StartDate, EndDate and ExpDate are nullable; every int and decimal property here is
        /// non-nullable.
        /// </summary>
        [From(10)]
        public DateTime? StartDate { get; set; }

        [From(11)]
        public DateTime? EndDate { get; set; }

        [From(12), DbEnum(DbEnumCheckType.NotInDb)]
        public int CasualTerm { get; set; }

        [From(13), DbEnum(DbEnumCheckType.NotInDb)]
        public int ExpTypeFlag { get; set; }

        [From(14)]
        public DateTime? ExpDate { get; set; }

        [From(15)]
        public int ExpLevel { get; set; }

        [From(16)]
        public decimal ExpHoursOpen { get; set; }

        [From(17)]
        public decimal ExpHoursHere { get; set; }

        [From(18)]
        public decimal ExpHoursExtnl { get; set; }

        [From(19)]
        public decimal CurrYrLoad { get; set; }

        [From(20)]
        public decimal CurrYrBase { get; set; }

        [From(21)]
        public decimal CurrPayLoad { get; set; }

        [From(22)]
        public decimal CurrPayBase { get; set; }

        [From(23)]
        public decimal TermBasisDollars { get; set; }

        [From(24), DbEnum(DbEnumCheckType.NotInDb)]
        public int WorksOnPublicHoliday { get; set; }

        /// <summary>
        /// HoursPerPeriod is paired with the HoursPerPeriodType flag that follows it.
        /// </summary>
        [From(25)]
        public decimal HoursPerPeriod { get; set; }

        [From(26), DbEnum(DbEnumCheckType.NotInDb)]
        public int HoursPerPeriodType { get; set; }

    }
}
