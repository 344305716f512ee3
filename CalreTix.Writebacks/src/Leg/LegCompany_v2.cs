
/*
 * Maps a seven-column company row in which FullCompanyCode is marked unique. Abn, GSTCategory and
 * the two GST account columns are declared as foreign keys. The static FK property gives other
 * rows a checker against LegCompany.
 */
namespace CalreTix.Writebacks.Leg
{
    public class LegCompany_v2: BasicBase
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

        [From(4)]
        [FK("TaxGSTCategory", true)]        
        public string GSTCategory { get; set; }

        [From(5)]
        [FK(typeof(LegAccount), true)]
        public string GSTAcquisitions { get; set; }

        [From(6)]
        [FK(typeof(LegAccount), true)]
        public string GSTSoldSupplies { get; set; }

        /// <summary>
        /// A reference to this row is checked against LegCompany.
        /// </summary>
        public static DataChecker FK
        {
            get
            {
                // Each read builds a new checker, so a caller that wants reuse has to keep its own
                // copy. The message template carries the <fname> and <value> placeholders.
                return new DataChecker<LegCompany>("Unknown <fname> '<value>'");
            }
        }
	}
}
