/*
 * Maps one roster-grid shift row onto typed properties, each tagged with a From index from 0 to 20
 * and, for code columns, an FK reference. The Set methods take the raw text value and a Connection
 * and turn it into the property's type through a lookup check, a date-time conversion or a Yes/No
 * table. Validation runs the base checks first. Then, unless Overwrite is "Y", it asks a stored
 * procedure whether the shift already exists and records an error against RosterType when the
 * procedure reports a clash.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Linq.Expressions;
using System.Reflection;

using md.Types;

namespace CalreTix.Writebacks.Ros
{
    public class RosRosterGrid_v2 : BasicBase
    {
        [From(0)]
        public string Overwrite { get; set; }

        [From(1)]
        public int? RosterType { get; set; }

        [From(2)]
        [FK("PayPeriodSchedule")]
        public string ScheduleCode { get; set; }

        [From(3)]
        [FK("RosDomain")]
        public string DomainCode { get; set; }

        [From(4)]
        public DateTime? ShiftDay { get; set; }

        [From(5)]
        [FK(typeof(CalreTix.Writebacks.Common.Person))]
        public string PersonId { get; set; }

        [From(6)]
        public int PositionY { get; set; }

        [From(7)]
        public string ShiftDescription { get; set; }

        [From(8)]
        public int? InCharge { get; set; }

        /// <summary>
        /// Resolves the text through a LookupChecker keyed on the InCharge column and
        /// RosRosterGrid, and stores whatever Check returns for this property.
        /// </summary>
        public void SetInCharge(string value, Connection conn)
        {
            InCharge = new LookupChecker(this, conn, "InCharge", "RosRosterGrid")
                .Check(value, () => InCharge);
        }

        [From(9)]
        public DateTime? StartTime { get; set; }

        /// <summary>
        /// StartTime, EndTime, MiscBreaks, Break1Start and Break1End all follow this pattern:
        /// ConvertDateTime receives the connection, this row and the target property, and its
        /// result replaces the current value.
        /// </summary>
        public void SetStartTime(string value, Connection conn)
        {
            StartTime = ConvertDateTime(conn, this, value, () => StartTime);
        }

        [From(10)]
        public DateTime? EndTime { get; set; }

        public void SetEndTime(string value, Connection conn)
        {
            EndTime = ConvertDateTime(conn, this, value, () => EndTime);
        }

        [From(11)]
        public DateTime? MiscBreaks { get; set; }

        public void SetMiscBreaks(string value, Connection conn)
        {
            MiscBreaks = ConvertDateTime(conn, this, value, () => MiscBreaks);
        }

        [From(12)]
        [FK(typeof(CalreTix.Writebacks.Pay.PayClassification))]
        public string ClassificationCode { get; set; }

        [From(13)]
        [FK(typeof(CalreTix.Writebacks.Pay.PayCostCentre))]
        public string CostCentreCode { get; set; }

        [From(14)]
        [FK(typeof(CalreTix.Writebacks.Common.Location))]
        public string LocationCode { get; set; }

        [From(15)]
        [FK(typeof(CalreTix.Writebacks.Pay.PaySplit))]
        public string SplitCode { get; set; }

        [From(16)]
        public DateTime? Break1Start { get; set; }

        public void SetBreak1Start(string value, Connection conn)
        {
            Break1Start = ConvertDateTime(conn, this, value, () => Break1Start);
        }

        [From(17)]
        public DateTime? Break1End { get; set; }

        public void SetBreak1End(string value, Connection conn)
        {
            Break1End = ConvertDateTime(conn, this, value, () => Break1End);
        }

        [From(18)]
        [FK("PayLeaveType")]
        public string LeaveTypeCode { get; set; }

        /// <summary>
        /// Held as a plain int rather than a nullable one, so it is passed to the validation
        /// procedure directly, without the DBNull substitution used for nullable fields.
        /// </summary>
        [From(19)]
        [DbEnum(0)]
        public int WorkShift { get; set; }

        [From(20)]
        [FK("PayDayType")]
        public string PayDayTypeCodeAlternate { get; set; }

        /// <summary>
        /// Normalises the flag: "Yes" or "Y" become "Y", and "No" or "N" become "N".
        /// ValidateOverwrite tests for the exact string "Y", so this mapping is what lets "Yes"
        /// skip the duplicate check.
        /// </summary>
        public void SetOverwrite(string value, Connection conn)
        {
            CreateConversion(conn, () => Overwrite)
                .Add("Y", new string[] { "Yes", "Y" })
                .Add("N", new string[] { "No", "N" })
                .Convert(this, value, true, true);
        }

        /// <summary>
        /// Uses the same lookup pattern as SetInCharge, but keyed on RosterType in RosRoster.
        /// </summary>
        public void SetRosterType(string value, Connection conn)
        {
            RosterType = new LookupChecker(this, conn, "RosterType", "RosRoster")
                .Check(value, () => RosterType);
        }

        /// <summary>
        /// Base validation runs first, and the overwrite check then adds its error alongside any
        /// already recorded.
        /// </summary>
        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            base.OnValidate(conn, dataCheckerCache);

            ValidateOverwrite(conn);
        }

        /// <summary>
        /// Boxes a nullable value for a command parameter. A present value is returned as itself,
        /// and an absent one as DBNull.Value, the ADO.NET marker for a database NULL.
        /// </summary>
        private object IsNull<T>(T? value) where T : struct
        {
            if (value.HasValue)
                return value.Value;
            return DBNull.Value;
        }

        /// <summary>
        /// Checks whether the shift already exists, and if so adds an error
        /// </summary>
        private void ValidateOverwrite(Connection conn)
        {
            // An explicit overwrite allows duplicates, so no database call is made.
            if (Overwrite == "Y") return;

            // Every column of the row is passed. Nullable values go through IsNull and get an
            // explicit DbType, so a NULL still carries its type.
            object result = conn.ExecuteScalarProc("_RosRosterGrid_v2Validate_WB", cmd => cmd
                .AddParam("@Overwrite", Overwrite)
                .AddParam("@RosterType", IsNull(RosterType), DbType.Int32)
                .AddParam("@PayPeriodScheduleCode", ScheduleCode)
                .AddParam("@DomainCode", DomainCode)
                .AddParam("@ShiftDay", IsNull(ShiftDay), DbType.Date)
                .AddParam("@PersonId", PersonId)
                .AddParam("@PositionY", PositionY)
                .AddParam("@ShiftDescription", ShiftDescription)
                .AddParam("@InCharge", IsNull(InCharge), DbType.Int32)
                .AddParam("@StartTime", IsNull(StartTime), DbType.DateTime)
                .AddParam("@EndTime", IsNull(EndTime), DbType.DateTime)
                .AddParam("@MiscBreaks", IsNull(MiscBreaks), DbType.DateTime)
                .AddParam("@ClassificationCode", ClassificationCode)
                .AddParam("@CostCentreCode", CostCentreCode)
                .AddParam("@LocationCode", LocationCode)
                .AddParam("@SplitCode", SplitCode)
                .AddParam("@Break1Start", IsNull(Break1Start), DbType.DateTime)
                .AddParam("@Break1End", IsNull(Break1End), DbType.DateTime)
                .AddParam("@LeaveTypeCode", LeaveTypeCode)
                .AddParam("@WorkShift", WorkShift, DbType.Int32)
                .AddParam("@PayDayTypeCodeAlternate", PayDayTypeCodeAlternate)
                );

            // Only a short result of 0 counts as a clash; any other value, a null, or a number of
            // another type leaves the row valid. Placeholders 0 to 4 take friendly column names
            // and 5 to 8 take the row's values. An empty DomainCode reads as "Global" and a
            // missing ShiftDay as empty text, so ScheduleCode "A" with no domain, no day and
            // PositionY 3 yields 'A', 'Global', '' and '3'.
            if (result is short && (short)result == 0)
                Writebacks.AddError(conn, this, () => RosterType, string.Format("A shift already exists for {0} '{5}' for {1} '{6}' on {2} '{7}' in {3} '{8}'. Set {4} to Yes to overwite.",
                    GetFriendlyName<string>(conn, () => ScheduleCode),
                    GetFriendlyName<string>(conn, () => DomainCode),
                    GetFriendlyName<DateTime?>(conn, () => ShiftDay),
                    GetFriendlyName<int>(conn, () => PositionY),
                    GetFriendlyName<string>(conn, () => Overwrite),
                    ScheduleCode,
                    !string.IsNullOrEmpty(DomainCode)?DomainCode:"Global",
                    ShiftDay.HasValue?ShiftDay.Value.ToShortDateString():"",PositionY ));
        }
    }
}
