/*
 * Validates a resident's leave record: a person code, an accommodation code and an effect date
 * that together must match an existing accommodation stay, plus start and end dates, a LeaveType
 * number and an optional hospital code. OnValidate runs the base checks first, then looks the stay
 * up in ResResidentAccomHist through the connection, then enforces the hospital code rule. Both
 * custom checks report problems through Writebacks.AddError against a chosen property rather than
 * returning a value.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace CalreTix.Writebacks.Res
{
    public class ResResidentAHLeave : BasicBase
    {
        [From(0), FK(typeof(ResResident), true)]
        public string PersonCode { get; set; }
        [From(1), FK(typeof(ResAccommodation), true)]
        public string AccommodationCode { get; set; }
        [From(2)]
        public DateTime EffectDate { get; set; }
        [From(3)]
        public DateTime StartDate { get; set; }
        [From(4)]
        public DateTime? EndDate { get; set; }
        [From(5), DbEnum(0)]
        public int LeaveType { get; set; }
        [From(6), FK("Organisation", true)]
        public string HospitalCode { get; set; }

        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            base.OnValidate(conn, dataCheckerCache);
            ValidateAccommodationResidentEffectDate(conn);
            ValidateHospitalCode(conn);
        }

        private void ValidateHospitalCode(Connection conn)
        {
            // Any non-zero LeaveType requires HospitalCode, and null and empty both count as
            // missing; with LeaveType 0 an empty code is accepted.
            if (this.LeaveType != 0 && string.IsNullOrEmpty(HospitalCode))
                Writebacks.AddError(conn, this, () => HospitalCode, $"When {this.GetFriendlyName(conn, () => LeaveType)} is set to Hospital then {this.GetFriendlyName(conn, () => HospitalCode)} is required");
        }

        private void ValidateAccommodationResidentEffectDate(Connection conn)
        {
            // The person and accommodation codes are turned into their Uniq keys by subqueries; if
            // either code is unknown, its subquery yields NULL, the equality fails and the count
            // is 0.
            int stayCount = conn.FetchCount($@"SELECT COUNT(*) 
                                          FROM   ResResidentAccomHist
                                          WHERE  PersonUniq           = (SELECT TOP 1 PersonUniq           FROM Person           WHERE PersonId = ? ORDER BY PersonId) 
                                          AND    ResAccommodationUniq = (SELECT TOP 1 ResAccommodationUniq FROM ResAccommodation WHERE Code     = ? ORDER BY Code)
                                          AND    EffectDate           = ?"
                                          , cmd =>
                                          {
                                              // The ? marks are unnamed, so the parameters are
                                              // added in the order they appear in the SQL: person,
                                              // accommodation, effect date.
                                              cmd.AddParam("@PersonCode", PersonCode)
                                                 .AddParam("@AccommodationCode", AccommodationCode)
                                                 .AddParam("@EffectDate", EffectDate);
                                          });
            // The error is attached to PersonCode even when the accommodation code or the date is
            // the part that does not match.
            if (stayCount <= 0)
                Writebacks.AddError(conn, this, () => PersonCode, $"{this.GetFriendlyName(conn, () => PersonCode)} '{PersonCode}',  {this.GetFriendlyName(conn, () => AccommodationCode)} '{AccommodationCode}' and {this.GetFriendlyName(conn, () => EffectDate)} '{EffectDate.ToShortDateString()}' is not validation combination for a resident's accommodation stay.");
        }
    }
}
