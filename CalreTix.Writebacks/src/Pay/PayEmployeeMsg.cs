/*
 * Row shape for a dated message text linked to an employee by PersonId; it adds no validation of
 * its own.
 */
using System;

namespace CalreTix.Writebacks.Pay
{
    public class PayEmployeeMsg : BasicBase
    {
        [From(0), FK(typeof(PayEmployee), true)]
        public string PersonId { get; set; }
        [From(1)]
        public DateTime MsgDate { get; set; }
        [From(2)]
        public string Msg { get; set; }
    }
}
