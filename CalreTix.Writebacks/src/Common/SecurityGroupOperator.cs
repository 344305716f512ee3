/*
 * Links an operator to a security group. Both codes are foreign keys, and neither carries Uniq.
 */
using md.Types;

namespace CalreTix.Writebacks.Common
{
    public class SecurityGroupOperator : BasicBase
    {
        [From(0)]
        [FK(typeof(SecurityGroup), IsDynamicFK = true)]
        public string SecurityGroupCode { get; set; }

        [From(1)]
        [FK(typeof(Operator), IsDynamicFK = true)]
        public string OperatorCode { get; set; }
    }
}
