/*
 * Binds source positions 0 to 3 to a leave record: person, leave type, classification and origin
 * date, with three FK references.
 */
using System;

namespace CalreTix.Writebacks.Pay
{
    public class PayEmpClassLeave : BasicBase
    {
        [From(0), FK("Person")]
        public string PersonId { get; set; }
        [From(1), FK("PayLeaveType")]
        public string LeaveTypeCode { get; set; }
        [From(2), FK("PayClassification")]
        public string ClassificationCode { get; set; }

        [From(3)]
        public DateTime OriginDate { get; set; }

    }
}
