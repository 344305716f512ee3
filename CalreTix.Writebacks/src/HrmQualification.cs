/*
 * Holds a qualification record from source columns 0 to 4, unique on Code, and builds a lookup
 * checker against the HrmQualification table's QualificationId column on every access.
 */
using md.Types;
using md.Types.Writeback;

namespace CalreTix.Writebacks {
    public class HrmQualification: BasicBase{
        [From(0)][Uniq]public string Code            { get; set; }
        [From(1)]public string Description           { get; set; }
        [From(2)]public int    LifeInMonths          { get; set; }
        [From(3)]public int    MinComp               { get; set; }
        [From(4)]public string Notes                 { get; set; }

        public static DataChecker FK { get { return new DataChecker("HrmQualification", "QualificationId", "Unknown Qualification '<value>'", ""); } }
    }
}
