/*
 * Validates record values against one column of a database table. Exists runs a one-row lookup and
 * caches the answer per value. Check reports a value that is missing, and CheckDoesNotExist
 * reports one that is present, through Writebacks.AddError at the record's row and the property's
 * field index. The error text is a template whose <pname> and <value> tokens GetError fills in.
 * Change and Check return the checker, so calls can chain. The generic subclass takes the table
 * from T and the column from T's Uniq property, and also fills <fname>.
 */
using md.Types.Writeback;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text.RegularExpressions;

namespace CalreTix.Writebacks
{
    public class DataChecker
    {
        /// <summary>
        /// Answers keyed by the looked-up value; they last as long as this checker, and Item2 is
        /// always null as set here.
        /// </summary>
        Dictionary<string, Tuple<bool, string>> m_cachedQueryResults = new Dictionary<string, Tuple<bool, string>>();
        
        public DataChecker(string table, string column = "Code", string error = "Unknown <pname> '<value>'", string extra = "")
        {
            Table = table;
            Column = column;
            Change(error, extra);
        }

        public string Error { get; private set; }
        public string Column { get; private set; }
        public string Table { get; private set; }
        public string Extra { get; set; }
        public DataChecker Change(string error, string extra = "") { Error = error; Extra = extra; return this; }

        /// <summary>
        /// Compiles the expression and invokes it to read the current value, and takes the property
        /// name from the same expression.
        /// </summary>
        public DataChecker Check(Connection conn, BasicBase obj, Expression<Func<string>> getMethod, bool allowNulls = true)
        {
            var getter = getMethod.Compile();
            return Check(conn, obj, getter.Invoke(), getMethod.GetName(), allowNulls);
        }

        // "Account", row.Item.Account, x.Context.Account
        public DataChecker Check(Connection conn, BasicBase obj, string value, string propName, bool allowNulls)
        {
            // With allowNulls true, a null or empty value is skipped. With it false, every value
            // is looked up, and a null value reaches Exists, gets false and is reported as
            // unknown.
            if ((!allowNulls || !string.IsNullOrEmpty(value)) && !Exists(conn, value).Item1)
            {
                string error = GetError(conn, obj, propName, value);
                Writebacks.AddError(conn, error, obj.RecordIndex, obj.GetIndex(propName));
            }

            return this;
        }

        public void CheckDoesNotExist(Connection conn, BasicBase obj, Expression<Func<string>> getMethod, bool allowNulls = true)
        {
            var getter = getMethod.Compile();
            CheckDoesNotExist(conn, obj, getter.Invoke(), getMethod.GetName(), allowNulls);
        }

        // "Account", row.Item.Account, x.Context.Account
        public void CheckDoesNotExist(Connection conn, BasicBase obj, string value, string propName, bool allowNulls)
        {
            // Unlike Check, only null is skipped here: an empty string is still looked up and
            // reported if a row holds it.
            if ((!allowNulls || value != null) && Exists(conn, value).Item1)
            {
                string error = GetError(conn, obj, propName, value);
                Writebacks.AddError(conn, error, obj.RecordIndex, obj.GetIndex(propName));
            }
        }

        public Tuple<bool, string> Exists(Connection conn, string value)
        {
            // A null value cannot be a Dictionary key, and matches no row.
            if (value == null) return new Tuple<bool, string>(false, null);
            if (CachedQueryResults.ContainsKey(value)) return CachedQueryResults[value];

            // Table, Column and Extra are pasted into the text, so Extra must be valid SQL after
            // the WHERE condition. The value itself goes in as a positional parameter.
            string sql = string.Format(@"SELECT TOP 1 1 FROM {0} WHERE {1} = ? {2}", Table, Column, Extra);
            var val = conn.ExecuteScalar(sql, cmd => cmd.AddParam("@Value", value));

            // A null or DBNull scalar means no row matched; otherwise any positive number counts
            // as found.
            var result = new Tuple<bool, string>(val == null || val == DBNull.Value ? false : Convert.ToInt32(val) > 0, null);
            CachedQueryResults.Add(value, result);
            return result;
        }

        public virtual string GetError(Connection conn, BasicBase obj, string propName, string value)
        {
            // Placeholders are filled in order, so with the default template, value "X1" and
            // friendly name "Account", the text becomes "Unknown Account 'X1'".
            string str = KeyReplace(Error, "pname", m => obj.GetFriendlyName(conn, propName));
            str = KeyReplace(str, "value", m => value);
            return str;
        }

        protected string KeyReplace(string input, string key, MatchEvaluator getResult)
        {
            // A MatchEvaluator is used so that the returned text is inserted literally, without
            // "$" substitution. The key is not regex-escaped, which is fine for plain word keys.
            return Regex.Replace(input, "<" + key + ">", getResult);
        }

        Dictionary<string, Tuple<bool, string>> CachedQueryResults => m_cachedQueryResults;
    }

    public class DataChecker<T> : DataChecker where T : BasicBase
    {
        public DataChecker(string error = "Unknown <fname> '<value>'") : base(typeof(T).GetTableName(), UniqProp.Name, error) { }

        /// <summary>
        /// Reflected on every access. First throws if T has no property marked Uniq, which makes
        /// the constructor fail.
        /// </summary>
        public static PropertyInfo UniqProp => typeof(T).GetProperties().First(x => x.HasAttribute<UniqAttribute>());

        public override string GetError(Connection conn, BasicBase obj, string propName, string value)
        {
            var input = base.GetError(conn, obj, propName, value);
            // Runs after the base replacements, so <fname> becomes the friendly name of T's unique
            // property.
            return KeyReplace(input, "fname", m => BasicBase.GetFriendlyName(conn, typeof(T), DataChecker<T>.UniqProp.Name));
        }
    }
}
