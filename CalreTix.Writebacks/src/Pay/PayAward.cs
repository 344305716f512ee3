/*
 * Row shape for PayAward: a unique Code, a description and a decimal percentage, with a static FK
 * property that builds a new DataChecker<PayAward> on each read.
 */
namespace CalreTix.Writebacks.Pay
{
    public class PayAward : BasicBase
    {
        [From(0), Uniq]
        public string Code { get; set; }
        [From(1)]
        public string Description { get; set; }
        [From(2)]
        public decimal Percentage { get; set; }

        public static DataChecker FK
        {
            get
            {
                return new DataChecker<PayAward>("Unknown <fname> '<value>'");
            }
        }
    }
}
