using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using md.Library;

namespace CalreTix
{
    /// <summary>
    /// The plug-in's own database changes: embedded scripts named CalreTix.Resources.Upgrade.&lt;version&gt;.sql,
    /// each of which records its version in care.JalraNexVersion.
    /// </summary>
    public class ScriptManager
    {
        const string SCRIPT_PREFIX = "CalreTix.Resources.Upgrade.";

        /// <summary>
        /// The version of the plug-in's changes in the database; 0.0 when none are installed.
        /// </summary>
        public Version GetDatabaseVersion(md.Connection.ItemInstance conn)
        {
            using (IDataReader reader = Access.DataReaderOpen(conn, "SELECT TOP 1 Version FROM care.JalraNexVersion ORDER BY Version DESC"))
            {
                Version version;
                return reader.Read() && Version.TryParse(Convert.ToString(reader.GetValue(0)), out version) ? version : new Version();
            }
        }

        /// <summary>
        /// The commands of every script newer than the database's version, oldest first; the
        /// statements of a script are separated by semicolons at line ends.
        /// </summary>
        public string[] GetUpgradeScript(Version dbVersion)
        {
            var assembly = Assembly.GetExecutingAssembly();
            return assembly.GetManifestResourceNames()
                .Where(x => x.StartsWith(SCRIPT_PREFIX) && x.EndsWith(".sql"))
                .Select(x => new { Name = x, Version = new Version(x.Substring(SCRIPT_PREFIX.Length, x.Length - SCRIPT_PREFIX.Length - 4)) })
                .Where(x => x.Version > dbVersion)
                .OrderBy(x => x.Version)
                .SelectMany(x => Regex.Split(new StreamReader(assembly.GetManifestResourceStream(x.Name)).ReadToEnd(), @";\s*$", RegexOptions.Multiline))
                .Where(x => x.Trim().Length > 0)
                .ToArray();
        }
    }
}
