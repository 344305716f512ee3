/*
 * Models an employee's identifier in an external system. Validation runs the base checks first,
 * then rejects the record when an active alternate identifier with the same ExternalId already
 * exists under the type whose description equals ExternalSystemCode.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace CalreTix.Writebacks.Schedule
{
    public class EmployeeAlternateIdentifier : BasicBase
    {
        [From(0)]
        [FK(typeof(CalreTix.Writebacks.Pay.PayEmployee), true)]
        public string PersonId { get; set; }
        [From(1)]
        [FK("AlternateIdentifierType", true)]
        public string ExternalSystemCode { get; set; }
        [From(2)]
        public string ExternalId { get; set; }

        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            base.OnValidate(conn, dataCheckerCache);
            ValidateExternalId(conn, dataCheckerCache);
        }
        
        /// <summary>
        /// The "?" placeholders are positional, so ExternalId must be added before
        /// ExternalSystemCode. The subquery only considers types with Visibility 3 or 4 and takes
        /// the lowest Id when several share the description. If no type matches, TypeId compares
        /// with NULL and no row is found.
        /// </summary>
        private void ValidateExternalId(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            const string c_sql = "SELECT TOP 1 1 FROM AlternateIdentifier WHERE Active = 1 AND AlternateId = ? AND TypeId = (SELECT TOP 1 Id FROM AlternateIdentifierType WHERE Description = ? AND Visibility IN (3,4) ORDER BY Id)";
            var result = conn.ExecuteScalar(c_sql, cm => cm.AddParam("@ExternalId", ExternalId).AddParam("@ExternalSystemDescription", ExternalSystemCode));
            // No row gives a null scalar; the found row's 1 may come back as any integer type.
            if (result != null && result != DBNull.Value && Convert.ToInt32(result) >= 1)
                Writebacks.AddError(conn, this, () => ExternalId, "External Id '" + ExternalId + "' already exists for system '" + ExternalSystemCode + ".'");
        }
    }
}
