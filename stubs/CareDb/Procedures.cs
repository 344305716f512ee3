// Stand-in for the care database server: the database procedures the plug-in calls, as C# handlers.
// Each procedure is a static method of this class named as the procedure; other files add theirs.
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace CareDb
{
    static partial class Procedures
    {
        public static DataTable Run(CareDbCommand cmd, string name)
        {
            var args = cmd.Arguments;
            var handler = typeof(Procedures).GetMethod(name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.IgnoreCase);
            if (handler != null)
                return (DataTable)handler.Invoke(null, new object[] { cmd, args });
            var insert = Regex.Match(name, @"^_(\w+)Insert_WB$", RegexOptions.IgnoreCase);
            if (insert.Success)
                return Insert(cmd, insert.Groups[1].Value, args);
            throw new DataException(string.Format("Procedure '{0}' not found", name));
        }

        /// <summary>The operator of a user name (DOMAIN\ left off), or a null row when there is none.</summary>
        static DataTable _SharperlightFindOperator(CareDbCommand cmd, IDataParameter[] args)
        {
            var user = ((string)args[0].Value).Split('\\').Last();
            var found = cmd.Query("SELECT OperatorUniq FROM Operator WHERE OperatorId = ? COLLATE NOCASE", user);
            return found.Rows.Count > 0 ? found : cmd.Query("SELECT NULL AS OperatorUniq");
        }

        /// <summary>Records the logon and hands its id back in the output parameter.</summary>
        static DataTable _SharperLightLogon(CareDbCommand cmd, IDataParameter[] args)
        {
            cmd.Query(@"INSERT INTO Logon (OperatorUniq, MachineName, UserName, LogonTime, LogoffTime, ModuleId, AuthenticationType, Domain, ExePath, OperatingSystem)
                        VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", args.Take(10).Select(p => p.Value).ToArray());
            args[10].Value = Convert.ToString(cmd.Query("SELECT last_insert_rowid()").Rows[0][0]);
            return new DataTable();
        }

        static DataTable _SharperLightLogoff(CareDbCommand cmd, IDataParameter[] args)
        {
            return cmd.Query("UPDATE Logon SET LogoffTime = ? WHERE LogonUniq = ?", args[1].Value, args[0].Value);
        }

        /// <summary>Ties the connection to a logon that is still open.</summary>
        static DataTable CSFillConnectionSecurity(CareDbCommand cmd, IDataParameter[] args)
        {
            if (cmd.Query("SELECT 1 FROM Logon WHERE LogonUniq = ? AND LogoffTime IS NULL", args[0].Value).Rows.Count == 0)
                throw new DataException(string.Format("Logon '{0}' is not open", args[0].Value));
            cmd.CareConnection.LogonUniq = (string)args[0].Value;
            return new DataTable();
        }

        /// <summary>_&lt;Table&gt;Insert_WB: its parameters become a row of that table; the row's id comes back.</summary>
        internal static DataTable Insert(CareDbCommand cmd, string table, IDataParameter[] args)
        {
            var columns = args.Select(p => p.ParameterName.TrimStart('@'));
            cmd.Query(string.Format("INSERT INTO {0} ({1}) VALUES ({2})", table, string.Join(", ", columns), string.Join(", ", args.Select(p => "?"))),
                args.Select(p => p.Value).ToArray());
            return cmd.Query("SELECT CAST(last_insert_rowid() AS VARCHAR(10)) AS Uniq");
        }
    }
}
