/*
 * Describes a police check record tied to a person through PersonId, a foreign key to Person. It
 * holds enum-coded authority, completion and clearance fields, a conviction count, several
 * optional dates, a reference number and notes. The dates and numbers are nullable, so an absent
 * value stays null.
 */
using System;
using md.Types;

namespace CalreTix.Writebacks.Common
{
    public class PersonPoliceCheck : BasicBase
    {
        [From(0)]
        [FK(typeof(Person), IsDynamicFK = true)]
        public string PersonId { get; set; }

        [From(1)]
        [DbEnum(0)]
        public int? PoliceCheckAuthority { get; set; }

        [From(2)]
        [DbEnum(0)]
        public int? PoliceCheckCompleted { get; set; }

        [From(3)]
        public DateTime? DueDate { get; set; }

        [From(4)]
        public string ReferenceNumber { get; set; }

        [From(5)]
        public DateTime? DateIssued { get; set; }

        [From(6)]
        public DateTime? DateRenewalDue { get; set; }

        [From(7)]
        public int? ConvictionsRecorded { get; set; }

        [From(8)]
        [DbEnum(0)]
        public int? ClearanceLevel { get; set; }

        [From(9)]
        public DateTime? DateInvestigationCompleted { get; set; }

        [From(10)]
        public string Notes { get; set; }

        /// <summary>
        /// Sets ConvictionsRecorded from raw text through a LookupChecker built with
        /// "FlagManualRate", "AstAsset" and two false flags. The property expression ties the check
        /// to ConvictionsRecorded.
        /// </summary>
        public void SetConvictionsRecorded(string value, Connection conn)
        {
            ConvictionsRecorded = new LookupChecker(
                this, conn, "FlagManualRate", "AstAsset", false, false).Check(value, () => ConvictionsRecorded);
        }
    }
}
