/*
 * Maps a record whose only column, position 0, fills Dummy.
 */
using System.Data.OleDb;

namespace CalreTix.Writebacks.Leg
{
    public class LegAccountDimensionDataDefProcess : BasicBase
    {
        [From(0)]
        public string Dummy { get; set; }
    }
}
