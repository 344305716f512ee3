/*
 * Describes one rostered shift for a pay employee, read from source columns 0 to 20. It holds the
 * person, day, start and end times, classification, cost centre and location. It also holds
 * optional break and training times, the leave and pay day types, and the pay items. SetPersonId
 * normalises incoming ids before they are stored, and ToString renders the row back as text in
 * column order.
 */
using System;
using System.Linq;

namespace CalreTix.Writebacks.Ros
{
    public class RosRosterGrid : BasicBase
    {
        [From(0), FK(typeof(Pay.PayEmployee))]
        public string PersonId { get; set; }

        [From(1)]
        public string Surname { get; set; }

        [From(2)]
        public string FirstName { get; set; }

        [From(3)]
        public DateTime RosterDay { get; set; }

        [From(4)]
        public TimeSpan StartTime { get; set; }

        [From(5)]
        public TimeSpan EndTime { get; set; }

        [From(6), FK(typeof(Pay.PayClassification))]
        public string ClassificationCode { get; set; }

        [From(7), FK(typeof(Pay.PayCostCentre))]
        public string PayCostCentreCode { get; set; }

        [From(8)]
        public string Description { get; set; }

        [From(9), FK("Location")]
        public string LocationCode { get; set; }

        [From(10)]
        public TimeSpan? MiscBreak { get; set; }
        [From(11)]
        public TimeSpan? Break1Start { get; set; }
        [From(12)]
        public TimeSpan? Break1End { get; set; }
        [From(13)]
        public TimeSpan? Break2Start { get; set; }
        [From(14)]
        public TimeSpan? Break2End { get; set; }
        [From(15)]
        public int InCharge { get; set; }
        [From(16), FK("PayLeaveType")]
        public string LeaveTypeCode { get; set; }
        [From(17)]
        public TimeSpan? Training1Start { get; set; }
        [From(18)]
        public TimeSpan? Training1End { get; set; }
        [From(19), FK("PayDayType")]
        public string PayDayTypeCodeAlt { get; set; }

        [From(20)]
        public string PayItems { get; set; }

        /// <summary>
        /// Person ids are zero-padded on the left to six characters, so "123" becomes "000123".
        /// Longer values are left unchanged. A null value is padded as an empty one.
        /// </summary>
        public void SetPersonId(string value, Connection conn)
        {
            this.PersonId = (value + "").PadLeft(6, '0');
        }
        
        public override string ToString()
        {
            // Only properties with a From attribute take part, sorted by its ColNo so the output
            // follows source columns rather than declaration order. Null values become empty
            // strings and the rest use their own ToString, so RosterDay follows the current
            // culture's date formatting.
            return GetType().GetProperties().Where(x => x.HasAttribute<FromAttribute>()).OrderBy(x => x.GetAttribute<FromAttribute>().ColNo)
                                            .Select(x => (x.GetValue(this, null) ?? "").ToString()).Aggregate(",");           
        }
    }
}
