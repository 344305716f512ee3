/*
 * Represents one company row whose full code and description come from source columns 0 and 1.
 * CompanyLevel, ParentCompanyPart and CompanyCode are derived by LegCompanies.PreProcess and
 * passed on as parameters 0–2. Validation checks the code against the owning table's total segment
 * length and against the previous row's code. Because of that, Parent must be set before
 * validation runs.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Linq.Expressions;
using md.Types;
using md.Types.Writeback;
using md.Library;


namespace CalreTix.Writebacks.Leg
{
    public class LegCompany : BasicBase
    {
        [From(0)][Uniq]
        public string FullCompanyCode { get; set; }
        [From(1)]
        public string Description { get; set; }

        [Param(0)]
        public int CompanyLevel { get; set; }
        [Param(1)]
        public string ParentCompanyPart { get; set; }
        [Param(2)]
        public string CompanyCode { get; set; }

        public LegCompanies Parent { get; set; }

        public bool ContainsAsterisk => FullCompanyCode.Contains("*");
        /// <summary>
        /// Asterisks are stripped before the length is measured for CompanyLevel. The full code,
        /// asterisks included, is still what must match CompanyLength.
        /// </summary>
        public string FullCompanyCodeNoAsterisk => FullCompanyCode.Replace("*", "");

        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            base.OnValidate(conn, dataCheckerCache);
            ValidateLength(conn);
            ValidateOrder(conn);
        }

        private void ValidateLength(Connection conn)
        {
            // The length must equal the sum of all segment sizes, not merely fit within it.
            if (FullCompanyCode.Length != Parent.CompanyLength)
                Writebacks.AddError(conn, this, () => FullCompanyCode, $"<pname> must be exactly {Parent.CompanyLength} characters long.");
        }

        private void ValidateOrder(Connection conn)
        {
            var previous = Parent.GetPrevious(this);
            // An error is raised only when the code sorts strictly before the previous row's code.
            // Equal codes pass this check, and the Uniq attribute on FullCompanyCode covers
            // duplicates.
            if (previous != null && FullCompanyCode.CompareTo(previous.FullCompanyCode) <= -1)
                Writebacks.AddError(conn, this, () => FullCompanyCode, $"<pname> is out of order. <pname> must be in alphabetical order.");
        }

        /// <summary>
        /// Each access builds a new checker whose message template names the field and the
        /// unmatched value.
        /// </summary>
        public static DataChecker FK =>
            new DataChecker<LegCompany>("Unknown <fname> '<value>'");
    }
}
