/*
 * Holds a security group row: a Code marked Uniq, a Description and an optional GlobalAccess value
 * tagged DbEnum(0).
 */
using System.Linq.Expressions;

using md.Types;

namespace CalreTix.Writebacks.Ros
{
    public class RosSecurityGroup : BasicBase
    {
        [From(0), Uniq]
        public string Code { get; set; }

        [From(1)]
        public string Description { get; set; }

        [From(2), DbEnum(0)]
        public int? GlobalAccess { get; set; }
    }

}
