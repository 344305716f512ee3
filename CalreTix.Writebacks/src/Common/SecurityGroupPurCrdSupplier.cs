/*
 * Links a security group to a CrdSupplier by code. Both fields are foreign keys, and the supplier
 * type comes from the Crd namespace.
 */
using md.Types;
using CalreTix.Writebacks.Crd;

namespace CalreTix.Writebacks.Common
{
    public class SecurityGroupPurCrdSupplier : BasicBase
    {
        [From(0)]
        [FK(typeof(SecurityGroup), IsDynamicFK = true)]
        public string SecurityGroupCode { get; set; }

        [From(1)]
        [FK(typeof(CrdSupplier), IsDynamicFK = true)]
        public string SupplierCode { get; set; }
    }
}
