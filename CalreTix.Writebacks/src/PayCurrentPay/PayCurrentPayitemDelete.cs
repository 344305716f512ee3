/*
 * Holds only the PersonId, from column 0, of a row naming a person for PayCurrentHeaderDelete.
 */
namespace CalreTix.Writebacks.PayCurrentPay
{
    public class PayCurrentPayitemDelete : BasicBase
    {
        [From(0)]
        public string PersonId { get; set; }
    }
}
