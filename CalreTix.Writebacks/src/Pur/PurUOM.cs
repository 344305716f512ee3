/*
 * Defines a unit of measure as a Uniq code with a description; PurInventory and TxDetailPurOrder
 * refer to it by the FK name 'PurUOM'.
 */
using md.Library;


namespace CalreTix.Writebacks.Pur
{
    public class PurUOM : BasicBase
    {
        [From(0), Uniq]
        public string Code { get; set; }

        [From(1)]
        public string Description { get; set; }

        public static DataChecker FK
        {
            get
            {
                return new DataChecker<PurUOM>("Unknown <fname> '<value>'");
            }
        }
    }
}
