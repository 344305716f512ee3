/*
 * Links a security group code to a domain code, each tagged as an FK reference.
 */
using System.Linq.Expressions;

using md.Types;

namespace CalreTix.Writebacks.Ros
{
    public class RosSecurityGroupDomain : BasicBase
    {
        [From(0), FK("SecurityGroup")]
        public string SecurityGroup { get; set; }

        [From(1), FK("RosDomain")]
        public string Domain { get; set; }
    }
}
