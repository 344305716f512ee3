
/*
 * Describes a classification with a code, a description, a HospitalClass code whose FK targets
 * ResRCSClass itself, and a Rating; its rate history values live in the Inner ResRCSClassRateHist.
 */
namespace CalreTix.Writebacks.Res
{
    public class ResRCSClass : BasicBase
    {
        [From(0), Uniq]
        public string Code { get; set; }
        [From(1)]
        public string Description { get; set; }
        [From(2), FK(typeof(ResRCSClass), true)]
        public string HospitalClass { get; set; }
        [From(3)]
        public int Rating { get; set; }
        [Inner]
        public ResRCSClassRateHist ResRCSClassRateHist { get; set; }

        public static DataChecker FK { get { return new DataChecker<ResRCSClass>("Unknown <fname> '<value>'"); } }
    }
}
