// Stand-in for the care database server: the database procedures the plug-in calls, as C# handlers.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace CareDb
{
    static class Procedures
    {
        static readonly Dictionary<string, Func<CareDbCommand, IDataParameter[], DataTable>> s_handlers =
            new Dictionary<string, Func<CareDbCommand, IDataParameter[], DataTable>>(StringComparer.OrdinalIgnoreCase)
            {
                ["_SharperlightFindOperator"] = FindOperator,
                ["_SharperLightLogon"] = Logon,
                ["_SharperLightLogoff"] = (cmd, args) => cmd.Query("UPDATE Logon SET LogoffTime = ? WHERE LogonUniq = ?", args[1].Value, args[0].Value),
                ["CSFillConnectionSecurity"] = FillConnectionSecurity,
            };

        public static DataTable Run(CareDbCommand cmd, string name)
        {
            var args = cmd.Arguments;
            if (s_handlers.TryGetValue(name, out var handler))
                return handler(cmd, args);
            var insert = Regex.Match(name, @"^_(\w+)Insert_WB$", RegexOptions.IgnoreCase);
            if (insert.Success)
                return Insert(cmd, insert.Groups[1].Value, args);
            throw new DataException(string.Format("Procedure '{0}' not found", name));
        }

        /// <summary>The operator of a user name (DOMAIN\ left off), or a null row when there is none.</summary>
        static DataTable FindOperator(CareDbCommand cmd, IDataParameter[] args)
        {
            var user = ((string)args[0].Value).Split('\\').Last();
            var found = cmd.Query("SELECT OperatorUniq FROM Operator WHERE OperatorId = ? COLLATE NOCASE", user);
            return found.Rows.Count > 0 ? found : cmd.Query("SELECT NULL AS OperatorUniq");
        }

        /// <summary>Records the logon and hands its id back in the output parameter.</summary>
        static DataTable Logon(CareDbCommand cmd, IDataParameter[] args)
        {
            cmd.Query(@"INSERT INTO Logon (OperatorUniq, MachineName, UserName, LogonTime, LogoffTime, ModuleId, AuthenticationType, Domain, ExePath, OperatingSystem)
                        VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", args.Take(10).Select(p => p.Value).ToArray());
            args[10].Value = Convert.ToString(cmd.Query("SELECT last_insert_rowid()").Rows[0][0]);
            return new DataTable();
        }

        /// <summary>Ties the connection to a logon that is still open.</summary>
        static DataTable FillConnectionSecurity(CareDbCommand cmd, IDataParameter[] args)
        {
            if (cmd.Query("SELECT 1 FROM Logon WHERE LogonUniq = ? AND LogoffTime IS NULL", args[0].Value).Rows.Count == 0)
                throw new DataException(string.Format("Logon '{0}' is not open", args[0].Value));
            cmd.CareConnection.LogonUniq = (string)args[0].Value;
            return new DataTable();
        }

        /// <summary>_&lt;Table&gt;Insert_WB: its parameters become a row of that table; the row's id comes back.</summary>
        static DataTable Insert(CareDbCommand cmd, string table, IDataParameter[] args)
        {
            var columns = args.Select(p => p.ParameterName.TrimStart('@'));
            cmd.Query(string.Format("INSERT INTO {0} ({1}) VALUES ({2})", table, string.Join(", ", columns), string.Join(", ", args.Select(p => "?"))),
                args.Select(p => p.Value).ToArray());
            return cmd.Query("SELECT CAST(last_insert_rowid() AS VARCHAR(10)) AS Uniq");
        }
    }
}
