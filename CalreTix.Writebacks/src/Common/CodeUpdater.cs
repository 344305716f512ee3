/*
 * Checks a request to replace one stored code value with another in a named table column.
 * OnValidate first runs a character check on each of the four text fields. It then confirms that
 * the table and the column exist in the database's system catalog. Only after that does it check
 * that OldValue is present in the column and that NewValue fits the column's width. Failures are
 * recorded through AddError against the property involved, not thrown.
 */
using System;
using System.Collections.Generic;
using md.Types;
using System.Reflection;
using System.Linq.Expressions;

namespace CalreTix.Writebacks.Common
{
    public class CodeUpdater : BasicBase
    {
        [From(0)]
        public string OldValue { get; set; }

        [From(1)]
        public string NewValue { get; set; }

        [From(2)]
        public string TableName { get; set; }

        [From(3)]
        public string ColumnName { get; set; }

        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            base.OnValidate(conn, dataCheckerCache);

            // Non-short-circuit &= checks all four fields, so each bad field gets its own error
            // instead of the method stopping at the first failure.
            bool isValid = ValidateValue(conn, () => OldValue, OldValue);
            isValid &= ValidateValue(conn, () => NewValue, NewValue);
            isValid &= ValidateValue(conn, () => TableName, TableName);
            isValid &= ValidateValue(conn, () => ColumnName, ColumnName);

            // The && chain keeps the catalog queries from running on names that failed the
            // character check, and skips the column lookup when the table is unknown. The value
            // checks below need both names confirmed, because ValidateOldValue formats them into
            // its query text.
            if (isValid && ValidateTableName(conn, () => TableName) && ValidateColumnName(conn, () => ColumnName))
            {
                ValidateOldValue(conn);
                ValidateNewValue(conn, () => NewValue);
            }
        }

        private void ValidateOldValue(Connection conn)
        {
            // The table and column names are formatted into the SQL, while OldValue is bound as a
            // parameter. A count of zero means no row would change.
            int count = conn.FetchCount(string.Format(@"SELECT COUNT(*) FROM {0} WHERE {1} = ?", TableName, ColumnName), cmd => cmd.AddParam("@OldValue", OldValue));

            if (count <= 0)
                this.AddError(conn, () => OldValue, string.Format("'{0}' is not found in the database. No record will be updated.", OldValue));
        }

        /// <summary>
        /// Allows letters, digits and the characters - . ' space * # _ &amp; /, with at least one
        /// character. An empty or missing value fails.
        /// </summary>
        private bool ValidateValue(Connection conn, Expression<Func<object>> prop, string value)
        {
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("^([A-Z]|[a-z]|[0-9]|[-.' *#_&/])+$");

            // Appending an empty string turns a null value into "", which fails the + quantifier
            // instead of throwing.
            bool isMatch = regex.IsMatch(value + "");

            if (!isMatch)
                this.AddError(conn, prop, "'" + value + "' contains characters that are not allowed. Only alphanumeric characters are allowed.");

            return isMatch;
        }

        private bool ValidateTableName(Connection conn, Expression<Func<object>> prop)
        {
            int count = conn.FetchCount(@"SELECT COUNT(*) FROM sys.SysTable WHERE table_name = ?", cmd => cmd.AddParam("@TableName", TableName));

            if (count <= 0)
                this.AddError(conn, prop, string.Format("'{0}' is not a valid table name.", TableName));

            return count > 0;
        }

        private bool ValidateColumnName(Connection conn, Expression<Func<object>> prop)
        {
            int count = conn.FetchCount(@"SELECT * FROM sys.syscolumn
                  INNER JOIN sys.systable ON sys.systable.table_id = sys.syscolumn.table_id
                  WHERE sys.systable.table_name = ? 
                  AND sys.syscolumn.column_name = ?",
                 cmd =>
                {
                    cmd.AddParam("@TableName", TableName);
                    cmd.AddParam("@ColumnName", ColumnName);
                }
                );
            
            if (count <= 0)
                this.AddError(conn, prop, string.Format("'{0}' is not a valid column name.", ColumnName));

            return count > 0;
        }

        private void ValidateNewValue(Connection conn, Expression<Func<object>> prop)
        {
            // NewValue cannot be null here, because OnValidate only calls this method after
            // ValidateValue matched it. Example: a 12-character value against a Width of 10 adds
            // the too-long error.
            int valLength = NewValue.Length;

            int width = conn.FetchCount(@"SELECT Width FROM sys.syscolumn
                  INNER JOIN sys.systable ON sys.systable.table_id = sys.syscolumn.table_id
                  WHERE sys.systable.table_name = ? 
                  AND sys.syscolumn.column_name = ?",
                cmd =>
                {
                    cmd.AddParam("@TableName", TableName);
                    cmd.AddParam("@ColumnName", ColumnName);
                }
                );
            
            if (valLength > width)
                this.AddError(conn, prop, string.Format("'{0}' is too long. Max allowed length is {1}.", NewValue, width));
        }
    }
}
