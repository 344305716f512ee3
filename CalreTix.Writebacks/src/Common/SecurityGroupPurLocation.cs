/*
 * Links a security group to a location. The codes are foreign keys to SecurityGroup and to
 * Location.
 */
using md.Types;

namespace CalreTix.Writebacks.Common
{
    public class SecurityGroupPurLocation : BasicBase
    {
        [From(0)]
        [FK(typeof(SecurityGroup), IsDynamicFK = true)]
        public string SecurityGroupCode { get; set; }

        [From(1)]
        [FK(typeof(Location), IsDynamicFK = true)]
        public string LocationCode { get; set; }
    }
}
