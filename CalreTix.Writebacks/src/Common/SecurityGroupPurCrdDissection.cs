/*
 * Links a security group to a CrdDissection by code. Both fields are foreign keys, and the second
 * type comes from the Crd namespace.
 */
using md.Types;
using CalreTix.Writebacks.Crd;

namespace CalreTix.Writebacks.Common
{
    public class SecurityGroupPurCrdDissection : BasicBase
    {
        [From(0)]
        [FK(typeof(SecurityGroup), IsDynamicFK = true)]
        public string SecurityGroupCode { get; set; }

        [From(1)]
        [FK(typeof(CrdDissection), IsDynamicFK = true)]
        public string DissectionCode { get; set; }
    }
}
