/*
 * Describes an employee's pay record as an inner Person_v2 plus properties bound to source
 * positions 14 to 67. Table-name foreign keys cover the tax table, period schedule, employment
 * type and position, and the integer flags carry DbEnum checks. Five fringe-benefit groups
 * (Report1, Report2, Exclude1, Exclude2 and Module) each pair a decimal amount with five flag
 * fields, and RemitFB has two. No validation or post-processing is added beyond what BasicBase
 * supplies.
 */
using System;

namespace CalreTix.Writebacks.Pay
{
    public class PayEmployee_v2 : BasicBase
    {
        /// <summary>
        /// Person carries [Inner] and no From position; the bound positions below it start at 14.
        /// </summary>
        [Inner]
        public Common.Person_v2 Person { get; set; }

        [From(14), FK("PayTaxTable")]
        public string TaxCode { get; set; }

        [From(15), FK("PayPeriodSchedule")]
        public string PeriodScheduleCode { get; set; }

        [From(16)]
        public DateTime? StartDate { get; set; }

        [From(17)]
        public DateTime? TerminationDate { get; set; }

        [From(18)]
        public decimal? ZoneRebate1 { get; set; }
        [From(19)]
        public decimal? ZoneRebate2 { get; set; }

        [From(20)]
        public int? DependantsRebate { get; set; }

        /// <summary>
        /// TaxFileNumber is a plain string with no check attached beyond its position.
        /// </summary>
        [From(21)]
        public string TaxFileNumber { get; set; }

        /// <summary>
        /// TerminationReason is a nullable integer checked by DbEnum rather than by a foreign key.
        /// </summary>
        [From(22), DbEnum(DbEnumCheckType.NotInDb)]
        public int? TerminationReason { get; set; }
        [From(23), DbEnum(DbEnumCheckType.NotInDb)]
        public int? RoundingFlag { get; set; }

        [From(24)]
        public decimal? ManualTax { get; set; }

        [From(25)]
        public DateTime? RegisteredDate { get; set; }

        [From(26)]
        public string ULR { get; set; }

        /// <summary>
        /// EmpYear is the only non-nullable value-type property here; every other date, amount and
        /// flag may be null.
        /// </summary>
        [From(27)]
        public int EmpYear { get; set; }

        [From(28), FK("PayEmploymentType")]
        public string EmploymentGroupCode { get; set; }

        /// <summary>
        /// RegisteredNr at 29 sits between EmploymentGroupCode and the first fringe-benefit group.
        /// </summary>
        [From(29)]
        public string RegisteredNr { get; set; }


        /// <summary>
        /// Report1FB starts the first group: an amount, then Type, Super, Gross, Units and Ignore
        /// flags at the next five positions. The four groups after it repeat this six-position
        /// layout.
        /// </summary>
        [From(30)]
        public decimal? Report1FB { get; set; }
        [From(31), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Report1FBType { get; set; }
        [From(32), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Report1FBSuper { get; set; }
        [From(33), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Report1FBGross { get; set; }
        [From(34), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Report1FBUnits { get; set; }
        [From(35), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Report1FBIgnore { get; set; }
        [From(36)]
        public decimal? Report2FB { get; set; }
        [From(37), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Report2FBType { get; set; }
        [From(38), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Report2FBSuper { get; set; }
        [From(39), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Report2FBGross { get; set; }
        [From(40), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Report2FBUnits { get; set; }
        [From(41), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Report2FBIgnore { get; set; }
        [From(42)]
        public decimal? Exclude1FB { get; set; }
        [From(43), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Exclude1FBType { get; set; }
        [From(44), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Exclude1FBSuper { get; set; }
        [From(45), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Exclude1FBGross { get; set; }
        [From(46), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Exclude1FBUnits { get; set; }
        [From(47), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Exclude1FBIgnore { get; set; }
        [From(48)]
        public decimal? Exclude2FB { get; set; }
        [From(49), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Exclude2FBType { get; set; }
        [From(50), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Exclude2FBSuper { get; set; }
        [From(51), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Exclude2FBGross { get; set; }
        [From(52), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Exclude2FBUnits { get; set; }
        [From(53), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Exclude2FBIgnore { get; set; }
        [From(54)]
        public decimal? ModuleFB { get; set; }
        [From(55), DbEnum(DbEnumCheckType.NotInDb)]
        public int? ModuleFBType { get; set; }
        [From(56), DbEnum(DbEnumCheckType.NotInDb)]
        public int? ModuleFBSuper { get; set; }
        [From(57), DbEnum(DbEnumCheckType.NotInDb)]
        public int? ModuleFBGross { get; set; }
        [From(58), DbEnum(DbEnumCheckType.NotInDb)]
        public int? ModuleFBUnits { get; set; }
        [From(59), DbEnum(DbEnumCheckType.NotInDb)]
        public int? ModuleFBIgnore { get; set; }
        /// <summary>
        /// StdPay, HrmPositionCode and IgnoreFlag sit between the fringe-benefit groups and
        /// FBMaxAccrue.
        /// </summary>
        [From(60), DbEnum(DbEnumCheckType.NotInDb)]
        public int? StdPay { get; set; }
        [From(61), FK("HrmPosition")]
        public string HrmPositionCode { get; set; }
        [From(62), DbEnum(DbEnumCheckType.NotInDb)]
        public int? IgnoreFlag { get; set; }
        [From(63)]
        public decimal? FBMaxAccrue { get; set; }

        /// <summary>
        /// RemitFB has only Type and Units flags, unlike the six-field groups above.
        /// </summary>
        [From(64)]
        public decimal? RemitFB { get; set; }
        [From(65), DbEnum(DbEnumCheckType.NotInDb)]
        public int? RemitFBType { get; set; }
        [From(66), DbEnum(DbEnumCheckType.NotInDb)]
        public int? RemitFBUnits { get; set; }
        /// <summary>
        /// SGCRate at position 67 is the last bound property.
        /// </summary>
        [From(67)]
        public decimal? SGCRate { get; set; }
    }
}
