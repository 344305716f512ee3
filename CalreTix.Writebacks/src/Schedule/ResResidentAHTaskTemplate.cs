/*
 * Maps a resident task-template row onto typed properties, with From indices 0 to 14 and FK
 * references for the code columns. Recurrence text is converted through a display-value table. The
 * four time-of-day columns are parsed locally from any text DateTime.Parse accepts, keeping only
 * the time. After the base checks, validation runs a database count confirming that the person has
 * an open accommodation history entry for the given accommodation code.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Text;
using System.Reflection;

using md.Types;

namespace CalreTix.Writebacks.Schedule
{
    public class ResResidentAHTaskTemplate : BasicBase
    {

        [From(0), FK(typeof(CalreTix.Writebacks.Common.Person))]
        public string PersonId { get; set; }

        [From(1), FK(typeof(CalreTix.Writebacks.Res.ResAccommodation))]
        public string AccommodationCode { get; set; }

        [From(2)]
        [FK("ServiceType")]
        public string ServiceTypeCode { get; set; }


        [From(3)]
        [FK("DiscountRate")]
        public string DiscountRateCode { get; set; }


        [From(4)]
        [FK("FundingBody")]
        public string FundingBodyCode { get; set; }


        [From(5)]
        public DateTime? StartDate { get; set; }


        [From(6)]
        public TimeSpan? StartTime { get; set; }


        [From(7)]
        public TimeSpan? EndTime { get; set; }


        [From(8)]
        public TimeSpan? EarliestStartTime { get; set; }


        [From(9)]
        public TimeSpan? LatestEndTime { get; set; }


        [From(10)]
        public int? Recurrence { get; set; }


        [From(11)]
        public DateTime? RecurrenceEndDate { get; set; }


        [From(12)]
        [FK("ServiceLocation")]
        public string LocationCode { get; set; }


        [From(13)]
        public string Note { get; set; }


        [From(14), FK(typeof(CalreTix.Writebacks.Common.Person))]
        public string DefaultEmployeeId { get; set; }

        
        public void SetRecurrence(string value, Connection conn)
        {
            SetupRecurrence(conn, () => Recurrence)
                .Convert(this, value, true, true);
        }

        /// <summary>
        /// Builds the conversion table for Recurrence: "None" or "N" give 1, "Weekly" or "W" give
        /// 2, and "Fortnightly" or "F" give 3, with 0 registered through Null. For example, the
        /// text "W" stores 2.
        /// </summary>
        private DisplayValueConverter<int?> SetupRecurrence(Connection conn, Expression<Func<int?>> property)
        {
            DisplayValueConverter<int?> c = CreateConversion(conn, property);

            return c.Null(0)
                .Add(1, new string[] { "None", "N" })
                .Add(2, new string[] { "Weekly", "W" })
                .Add(3, new string[] { "Fortnightly", "F" });
        }

        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            base.OnValidate(conn, dataCheckerCache);

            ValidatePersonAccommodationCombination(conn, dataCheckerCache);
        }

        /// <summary>
        /// Skips the check when either value is empty, so a row missing one of them gets no error
        /// from here.
        /// </summary>
        private void ValidatePersonAccommodationCombination(Connection conn, Dictionary<System.Reflection.PropertyInfo, DataChecker> dataCheckerCache)
        {
            if (string.IsNullOrEmpty(PersonId) || string.IsNullOrEmpty(AccommodationCode))
                return;

            // Counts accommodation history rows with no EndDate, joined from Person through
            // ResResident, for the given PersonId and accommodation Code. The query uses
            // positional ? placeholders, so the PersonId parameter must stay before the
            // accommodation code.
            int personAccomHistoryCount = conn.FetchCount(@"SELECT Count(*)
                FROM Person
                INNER JOIN ResResident ON Person.PersonUniq = ResResident.PersonUniq
                INNER JOIN ResResidentAccomHist ON ResResidentAccomHist.PersonUniq = ResResident.PersonUniq
                INNER JOIN ResAccommodation ON ResResidentAccomHist.ResAccommodationUniq = ResAccommodation.ResAccommodationUniq
                WHERE ResResidentAccomHist.EndDate IS NULL
                AND Person.PersonId = ?
                AND ResAccommodation.Code = ?",
                cm => cm
                    .AddParam("@PersonId", PersonId)
                    .AddParam("@AccomCode", AccommodationCode));

            // Zero matches produce an error attached to PersonId; for example, a person whose only
            // history entry has an EndDate fails here.
            if (personAccomHistoryCount <= 0)
                Writebacks.AddError(conn, this, () => PersonId, "Person Id '" + PersonId + "' and Program '" + AccommodationCode + "' is not valid.");
        }

        /// <summary>
        /// The four time setters ignore the connection and rely only on GetTimeSpan.
        /// </summary>
        public void SetStartTime(string value, Connection conn)
        {
            StartTime = GetTimeSpan(value);
        }

        public void SetEndTime(string value, Connection conn)
        {
            EndTime = GetTimeSpan(value);
        }

        public void SetEarliestStartTime(string value, Connection conn)
        {
            EarliestStartTime = GetTimeSpan(value);
        }

        public void SetLatestEndTime(string value, Connection conn)
        {
            LatestEndTime = GetTimeSpan(value);
        }

        /// <summary>
        /// Returns null for null or empty text. Otherwise DateTime.Parse reads the value with the
        /// current culture and throws FormatException if it cannot. Only the time of day is kept,
        /// so "7:15 PM" becomes 19:15:00 and any date part is dropped.
        /// </summary>
        private static TimeSpan? GetTimeSpan(string value)
        {
            if (string.IsNullOrEmpty(value)) return null;

            var dt = DateTime.Parse(value);

            return dt.TimeOfDay;
        }


    }
}
