/*
 * Holds one competency record filled from source columns 0 to 4, unique on CompetencyId, and
 * builds a lookup checker against the HrmCompetency table's CompetencyId column on every access.
 */
using md.Types;
using md.Types.Writeback;

namespace CalreTix.Writebacks {
    public class HrmCompetency: BasicBase{
        [From(0)][Uniq]public string CompetencyId    { get; set; }
        [From(1)]public string Description           { get; set; }
        [From(2)]public int    LifeInMonths          { get; set; }
        [From(3)]public int    MinElem               { get; set; }
        [From(4)]public string Notes                 { get; set; }

        public static DataChecker FK { get { return new DataChecker("HrmCompetency", "CompetencyId", "Unknown Competency '<value>'", ""); } }
    }
}
