
/*
 * Describes a location type as a code marked Uniq and a description, with an FK checker that
 * reports unknown codes.
 */
namespace CalreTix.Writebacks.Res
{
    public class ResLocationType : BasicBase
    {
        [From(0), Uniq]
        public string Code { get; set; }
        [From(1)]
        public string Description { get; set; }

        public static DataChecker FK { get { return new DataChecker<ResLocationType>("Unknown <fname> '<value>'"); } }
    }
}
