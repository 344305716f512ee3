/*
 * Describes a payroll employee's employment details as properties at From positions 13 to 66,
 * alongside an Inner Person that has no position of its own. Most numeric fields are nullable, and
 * the flag-like int? fields are marked DbEnum(0). Fringe-benefit settings repeat as blocks of one
 * decimal amount followed by Type, Super, Gross, Units and Ignore flags, for Report1, Report2,
 * Exclude1, Exclude2 and Module; Remit has only Type and Units. The static FK checker identifies
 * employees through a join from Person to PayEmployee on PersonUniq.
 */
using System;
using md.Types;

using CalreTix.Writebacks.Pay;
using CalreTix.Writebacks.Leg;
using CalreTix.Writebacks.Crd;
using md.Library;
using CalreTix.Writebacks.Common;

namespace CalreTix.Writebacks.Pay
{
    #region PayEmployee bespoke
    public class PayEmployee : BasicBase
    {
        /// <summary>
        /// Person has no From index, and no property here uses positions 0 to 12, so the numbering
        /// starts at TaxCode with 13.
        /// </summary>
        [Inner]
        public Person Person { get; set; }

        #region Employment 

        [From(13)]
        [FK("PayTaxTable", true)]
        public string TaxCode { get; set; }

        [From(14)]
        [FK("PayPeriodSchedule", true)]
        public string PeriodScheduleCode { get; set; }

        [From(15)]
        public DateTime? StartDate { get; set; }

        [From(16)]
        public DateTime? TerminationDate { get; set; }

        [From(17)]
        public decimal? ZoneRebate1 { get; set; }

        [From(18)]
        public decimal? ZoneRebate2 { get; set; }

        [From(19)]
        public int? DependantsRebate { get; set; }

        [From(20)]
        public string TaxFileNumber { get; set; }

        [From(21)]
        [DbEnum(0)]
        public int? TerminationReason { get; set; }

        [From(22)]
        [DbEnum(0)]
        public int? RoundingFlag { get; set; }

        [From(23)]
        public decimal? ManualTax { get; set; }

        [From(24)]
        public DateTime? RegisteredDate { get; set; }

        [From(25)]
        public string ULR { get; set; }

        /// <summary>
        /// EmpYear is a plain int, unlike the nullable numbers around it, so it always holds a
        /// value and reads 0 when never set.
        /// </summary>
        [From(26)]
        public int EmpYear { get; set; }

        [From(27)]
        [FK("PayEmploymentType", true)]
        public string EmploymentGroupCode { get; set; }

        [From(28)]
        public string RegisteredNr { get; set; }

        /// <summary>
        /// This is the first of five parallel blocks, at 29–34, 35–40, 41–46, 47–52 and 53–58. Each
        /// block's amount sits at its first position, and its Type, Super, Gross, Units and Ignore
        /// flags follow in that order, so for example Report2FBGross is at 35 + 3 = 38.
        /// </summary>
        [From(29)]
        public decimal? Report1FB { get; set; }

        [From(30)]
        [DbEnum(0)]
        public int? Report1FBType { get; set; }

        [From(31)]
        [DbEnum(0)]
        public int? Report1FBSuper { get; set; }

        [From(32)]
        [DbEnum(0)]
        public int? Report1FBGross { get; set; }

        [From(33)]
        [DbEnum(0)]
        public int? Report1FBUnits { get; set; }

        [From(34)]
        [DbEnum(0)]
        public int? Report1FBIgnore { get; set; }

        [From(35)]
        public decimal? Report2FB { get; set; }

        [From(36)]
        [DbEnum(0)]
        public int? Report2FBType { get; set; }

        [From(37)]
        [DbEnum(0)]
        public int? Report2FBSuper { get; set; }

        [From(38)]
        [DbEnum(0)]
        public int? Report2FBGross { get; set; }

        [From(39)]
        [DbEnum(0)]
        public int? Report2FBUnits { get; set; }

        [From(40)]
        [DbEnum(0)]
        public int? Report2FBIgnore { get; set; }

        [From(41)]
        public decimal? Exclude1FB { get; set; }

        [From(42)]
        [DbEnum(0)]
        public int? Exclude1FBType { get; set; }

        [From(43)]
        [DbEnum(0)]
        public int? Exclude1FBSuper { get; set; }

        [From(44)]
        [DbEnum(0)]
        public int? Exclude1FBGross { get; set; }

        [From(45)]
        [DbEnum(0)]
        public int? Exclude1FBUnits { get; set; }

        [From(46)]
        [DbEnum(0)]
        public int? Exclude1FBIgnore { get; set; }

        [From(47)]
        public decimal? Exclude2FB { get; set; }

        [From(48)]
        [DbEnum(0)]
        public int? Exclude2FBType { get; set; }

        [From(49)]
        [DbEnum(0)]
        public int? Exclude2FBSuper { get; set; }

        [From(50)]
        [DbEnum(0)]
        public int? Exclude2FBGross { get; set; }

        [From(51)]
        [DbEnum(0)]
        public int? Exclude2FBUnits { get; set; }

        [From(52)]
        [DbEnum(0)]
        public int? Exclude2FBIgnore { get; set; }

        [From(53)]
        public decimal? ModuleFB { get; set; }

        [From(54)]
        [DbEnum(0)]
        public int? ModuleFBType { get; set; }

        [From(55)]
        [DbEnum(0)]
        public int? ModuleFBSuper { get; set; }

        [From(56)]
        [DbEnum(0)]
        public int? ModuleFBGross { get; set; }

        [From(57)]
        [DbEnum(0)]
        public int? ModuleFBUnits { get; set; }

        [From(58)]
        [DbEnum(0)]
        public int? ModuleFBIgnore { get; set; }

        [From(59)]
        [DbEnum(0)]
        public int? StdPay { get; set; }

        [From(60)]
        [FK("HrmPosition", true)]
        public string HrmPositionCode { get; set; }

        [From(61)]
        [DbEnum(0)]
        public int? IgnoreFlag { get; set; }

        [From(62)]
        public decimal? FBMaxAccrue { get; set; }

        /// <summary>
        /// RemitFB is followed only by Type and Units flags, at 64 and 65, so it does not follow
        /// the six-position block pattern above.
        /// </summary>
        [From(63)]
        public decimal? RemitFB { get; set; }

        [From(64)]
        [DbEnum(0)]
        public int? RemitFBType { get; set; }

        [From(65)]
        [DbEnum(0)]
        public int? RemitFBUnits { get; set; }

        [From(66)]
        public decimal? SGCRate { get; set; }

        #endregion

        /// <summary>
        /// Unlike the generic checkers, this one is given a join text, the key column p.PersonId
        /// and a fixed message. A value therefore counts as known only if it is the PersonId of a
        /// Person row that has a matching PayEmployee row via PersonUniq. That is the same kind of
        /// key held in the PersonId fields of PayEmployeeBank and PayEmployeeClass. The message
        /// shows only the value, not the field name.
        /// </summary>
        public static DataChecker FK { get { return new DataChecker("Person p INNER JOIN PayEmployee emp ON p.PersonUniq = emp.PersonUniq", "p.PersonId", "Unknown Employee '<value>'", ""); } }
    }

    #endregion
}
