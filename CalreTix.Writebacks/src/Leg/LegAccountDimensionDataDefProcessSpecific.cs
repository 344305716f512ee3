/*
 * Maps columns 0 and 1 to a dimension code and a dimension data code, each flagged as a foreign
 * key.
 */
using System.Data.OleDb;

namespace CalreTix.Writebacks.Leg
{
    public class LegAccountDimensionDataDefProcessSpecific : BasicBase
    {
        [From(0)]
        [FK(typeof(LegAccountDimension), true)]
        public string DimensionCode { get; set; }
        [From(1)]
        [FK(typeof(LegAccountDimensionData), true)]
        public string DimensionDataCode { get; set; }
    }
}
