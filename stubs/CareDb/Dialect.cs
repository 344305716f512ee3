// Stand-in for the care database server: rewrites the vendor SQL forms the plug-in sends into SQLite's.
using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace CareDb
{
    static class Dialect
    {
        public static string Rewrite(CareDbCommand cmd, string sql)
        {
            sql = Regex.Replace(sql, @"\bdb_property\s*\(\s*'name'\s*\)", m => Quote(cmd.CareConnection.Database), RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bproperty\s*\(\s*'machinename'\s*\)", m => Quote(Environment.MachineName), RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bproperty\s*\(\s*'name'\s*\)", m => Quote("CareDb"), RegexOptions.IgnoreCase);
            sql = OutsideQuotes(sql, @"\bsys\.", m => "");
            sql = KeyJoins(cmd, sql);
            // a + 'x' + b, the server's string concatenation around a literal, is a || 'x' || b.
            sql = Regex.Replace(sql, @"\+\s*('(?:[^']|'')*')\s*\+", "|| $1 ||");
            return Limits(sql);
        }

        static string Quote(string value) => "'" + value.Replace("'", "''") + "'";

        /// <summary>Applies a replacement to the text outside '...' literals only.</summary>
        public static string OutsideQuotes(string sql, string pattern, MatchEvaluator evaluator)
        {
            var parts = Regex.Split(sql, @"('(?:[^']|'')*')");
            return string.Concat(parts.Select(p => p.StartsWith("'") ? p : Regex.Replace(p, pattern, evaluator, RegexOptions.IgnoreCase)));
        }

        /// <summary>SELECT TOP n / SELECT FIRST become LIMIT n at the end of that (sub-)select.</summary>
        static string Limits(string sql)
        {
            var top = new Regex(@"\bSELECT\s+(?:TOP\s+(\d+)|FIRST)\s+", RegexOptions.IgnoreCase | RegexOptions.RightToLeft);
            Match m;
            while ((m = top.Match(sql)).Success)
            {
                var count = m.Groups[1].Success ? m.Groups[1].Value : "1";
                int end = m.Index + m.Length, depth = 0;
                bool quoted = false;
                for (; end < sql.Length; end++)
                {
                    char c = sql[end];
                    if (c == '\'') quoted = !quoted;
                    if (quoted) continue;
                    if (c == '(') depth++;
                    if (c == ')' && depth-- == 0) break;
                    if (depth == 0 && Regex.IsMatch(sql.Substring(end), @"^\s(union|;)", RegexOptions.IgnoreCase)) break;
                }
                sql = sql.Substring(0, m.Index) + "SELECT " + sql.Substring(m.Index + m.Length, end - m.Index - m.Length).TrimEnd()
                    + " LIMIT " + count + sql.Substring(end);
            }
            return sql;
        }

        /// <summary>A KEY JOIN B becomes A JOIN B ON the foreign key declared between the two tables.</summary>
        static string KeyJoins(CareDbCommand cmd, string sql)
        {
            var keyJoin = new Regex(@"\bKEY\s+JOIN\s+(\w+)", RegexOptions.IgnoreCase);
            Match m;
            while ((m = keyJoin.Match(sql)).Success)
            {
                // A is the table joined last before this KEY JOIN.
                string a = Regex.Match(sql.Substring(0, m.Index), @"\b(?:FROM|JOIN)\s+(\w+)", RegexOptions.IgnoreCase | RegexOptions.RightToLeft).Groups[1].Value;
                string b = m.Groups[1].Value;
                var on = ForeignKey(cmd, b, a) ?? ForeignKey(cmd, a, b)
                    ?? throw new DataException(string.Format("There is no foreign key between '{0}' and '{1}'", a, b));
                sql = sql.Substring(0, m.Index) + "JOIN " + b + " ON " + on + sql.Substring(m.Index + m.Length);
            }
            return sql;
        }

        static string ForeignKey(CareDbCommand cmd, string from, string to)
        {
            var row = cmd.Query("PRAGMA care.foreign_key_list(" + from + ")").Rows.Cast<DataRow>()
                .FirstOrDefault(r => string.Equals((string)r["table"], to, StringComparison.OrdinalIgnoreCase));
            return row == null ? null : string.Format("{0}.{1} = {2}.{3}", from, row["from"], to, row["to"]);
        }
    }
}
