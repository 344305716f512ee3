/*
 * Each property takes the worksheet cell at its From index, and the attributes mark the checks
 * that apply to that cell. Unlike Operator, this class defines no FK checker of its own.
 */
using md.Types;

namespace CalreTix.Writebacks.Common
{
    /// <summary>
    /// Has the same columns as Operator, plus Email in column 10.
    /// </summary>
    public class Operator_v170 : BasicBase
    {
        /// <summary>
        /// Uniq means a repeated OperatorId in the sheet is reported.
        /// </summary>
        [From(0)]
        [Uniq]
        public string OperatorId { get; set; }

        [From(1)]
        public string Name { get; set; }

        [From(2)]
        public string WindowUserId { get; set; }

        /// <summary>
        /// LogonPermission is nullable, so it can stay unset when the cell is blank.
        /// </summary>
        [From(3)]
        [DbEnum(0)]
        public int? LogonPermission { get; set; }

        [From(4)]
        [FK(typeof(SecurityGroup), IsDynamicFK = true)]
        public string SecurityGroupCode { get; set; }

        [From(5)]
        [FK("CSMSSiteCode", IsDynamicFK = true)]
        public string SiteCode { get; set; }

        [From(6)]
        public string FirstName { get; set; }

        [From(7)]
        public string MiddleName { get; set; }

        [From(8)]
        public string Surname { get; set; }

        [From(9)]
        public string Title { get; set; }

        [From(10)]
        public string Email { get; set; }
    }
}
