
/*
 * Maps a four-column company row that holds only the unique FullCompanyCode and the GST settings.
 * GSTCategory is a foreign key to TaxGSTCategory, and both GST account columns are foreign keys to
 * LegAccount. The static FK property builds a new LegCompany checker on every read.
 */
namespace CalreTix.Writebacks.Leg
{
    public class LegCompany_v4: BasicBase
    {        
        [From(0)]        
        [Uniq]
        public string FullCompanyCode { get; set; }

        [From(1)]
        [FK("TaxGSTCategory", true)]
        public string GSTCategory { get; set; }

        [From(2)]
        [FK(typeof(LegAccount), true)]
        public string GSTAcquisitions { get; set; }

        [From(3)]
        [FK(typeof(LegAccount), true)]
        public string GSTSoldSupplies { get; set; }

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
