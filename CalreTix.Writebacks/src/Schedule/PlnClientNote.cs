/*
 * Declares the fields of a client note: client, note type, text, employee, urgency and two flags.
 * The client is linked to a resident type and the employee to a pay employee type by attributes.
 * It has no logic of its own.
 */
using md.Types.Writeback;

namespace CalreTix.Writebacks.Schedule
{ 
    public class PlnClientNote : BasicBase 
    {
        [From(0)]
        [FK(typeof(CalreTix.Writebacks.Res.ResResident), true)]
        public string ClientId { get; set; }
        [From(1)]
        [FK("PlnClientNoteType", true)]
        public string ClientNoteType { get; set; }
        [From(2)]
        public string NoteText { get; set; }
        [From(3)]
        [FK(typeof(CalreTix.Writebacks.Pay.PayEmployee), true)]
        public string EmployeeId { get; set; }
        [From(4)]
        [DbEnum]
        public int Urgency { get; set; }
        [From(5)]
        public bool FollowUpRequired { get; set; }
        [From(6)]
        public bool Favourite { get; set; }
    }
}
