/*
 * Links a security group to a parent security group. Both codes are foreign keys to SecurityGroup.
 */
using md.Types;

namespace CalreTix.Writebacks.Common
{
    public class SecurityGroupPurLink : BasicBase
    {
        [From(0)]
        [FK(typeof(SecurityGroup), IsDynamicFK = true)]
        public string SecurityGroupCode { get; set; }

        [From(1)]
        [FK(typeof(SecurityGroup), IsDynamicFK = true)]
        public string ParentSecurityGroupCode { get; set; }
    }
}
