/*
 * Describes a location keyed by LocationId. Its type and its parent are declared as foreign keys,
 * and the parent key points back to Location itself. Each read of FK builds a new checker whose
 * message names Location.
 */
using md.Types;

namespace CalreTix.Writebacks.Common
{
    public class Location : BasicBase
    {
        [From(0)]
        [Uniq]
        public string LocationId { get; set; }

        [From(1)]
        public string Description { get; set; }

        [From(2)]
        [FK("LocationType", IsDynamicFK = true)]
        public string LocationType { get; set; }

        [From(3)]
        [FK("Location", IsDynamicFK = true)]
        public string ParentLocationCode { get; set; }

        public static DataChecker FK
        {
            get { return new DataChecker<Location>("Unknown Location '<value>'"); }
        }
    }
}
