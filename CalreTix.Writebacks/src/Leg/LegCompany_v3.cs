
/*
 * Maps a four-column company row: a unique FullCompanyCode, Description, Selection and an Abn
 * declared as a foreign key to TaxABNDetails. It has no GST columns. The static FK property builds
 * a new LegCompany checker on every read.
 */
namespace CalreTix.Writebacks.Leg
{
    public class LegCompany_v3: BasicBase
    {
        [From(0)]        
        [Uniq]
        public string FullCompanyCode { get; set; }

        [From(1)]
        public string Description { get; set; }

        [From(2)]
        public string Selection { get; set; }

        [From(3)]
        [FK(typeof(TaxABNDetails), true)]
        public string Abn { get; set; }

        /// <summary>
        /// A reference to this row is checked against LegCompany.
        /// </summary>
        public static DataChecker FK
        {
            get
            {
                return new DataChecker<LegCompany>("Unknown <fname> '<value>'");
            }
        }
	}
}
