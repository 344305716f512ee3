/*
 * Links a security group to a LegAccount by its full account code. Both fields are foreign keys,
 * and LegAccount comes from the Leg namespace.
 */
using md.Types;
using CalreTix.Writebacks.Leg;

namespace CalreTix.Writebacks.Common
{
    public class SecurityGroupPurLegAccount : BasicBase
    {
        [From(0)]
        [FK(typeof(SecurityGroup), IsDynamicFK = true)]
        public string SecurityGroupCode { get; set; }

        [From(1)]
        [FK(typeof(LegAccount), IsDynamicFK = true)]
        public string LedgerFullAccountCode { get; set; }
    }
}
