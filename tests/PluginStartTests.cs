/*
 * Drives the plug-in's entry points for startup, test connection, table pre-process and logoff, on
 * contexts built from "key=value" settings. Start always adds the test folder and runs OnStartup,
 * which fills the static connection list, publishes state values, writes the connection log,
 * extracts tools and upgrades databases. Query opens its own connection by DSN and folder to check
 * what the plug-in wrote, independently of the plug-in's connections.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Authentication;
using System.Windows.Forms;
using CalreTix;
using CareDb;
using md.Query.Command.Objects;
using md.Schema.Process;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The plug-in's start, test-connection and logon jobs, through its entry points on the stand-ins.
    /// </summary>
    public class PluginStartTests : CareDbTests
    {
        public PluginStartTests() : base("Main", "Second")
        {
        }

        /// <summary>
        /// Each setting is split at its first '=' only, so values may contain '='. A repeated key
        /// throws in ToDictionary.
        /// </summary>
        internal static Context Start(string folder, params string[] args)
        {
            var context = Example.Program.NewContext(new[] { "Folder=" + folder }.Concat(args)
                .Select(x => x.Split(new[] { '=' }, 2)).ToDictionary(x => x[0], x => x[1]));
            EntryPoints.OnStartup(context);
            return context;
        }

        /// <summary>
        /// Opens a fresh connection per call and disposes it, returning the first column of the
        /// first row, or the affected-row result for an update.
        /// </summary>
        internal static object Query(string folder, string dsn, string sql)
        {
            using (var conn = new CareDbConnection("DSN=" + dsn + ";Folder=" + folder))
            {
                conn.Open();
                var cmd = conn.CreateCommand();
                cmd.CommandText = sql;
                return cmd.ExecuteScalar();
            }
        }

        [Fact]
        public void GetDSNsReadsTheNumberedKeysThenTheList()
        {
            // DSN-2 is missing, DSN-20 lies beyond the numbered keys read, and the list adds D
            // while its B is not repeated. The expected order is therefore A, B, C, D.
            var template = new md.Connection.Template.Item();
            foreach (var p in new[] { "DSN-1=A", "DSN-3=B", "DSN-19=C", "DSN-20=X", "DSN-List=B,D" })
                template.property.Update(p.Split('=')[0], p.Split('=')[1]);

            Assert.Equal(new[] { "A", "B", "C", "D" }, Main.GetDSNs(template));
        }

        [Fact]
        public void StartupKeepsTheWorkingDsnsAndPublishesThem()
        {
            // Missing{1} cannot connect, so it is dropped from the list and only logged.
            // Default=Second marks Second, and also publishes it under the "default" state item.
            var context = Start(m_folder, "DSN-1=Main", "DSN-2=Missing{1}", "DSN-List=Second", "Default=Second", "EnableLogging=true");

            Assert.Equal(new[] { "Main", "Second" }, Main.GlobalConnectionList.Select(x => x.Code));
            Assert.True(Main.GlobalConnectionList.Single(x => x.Code == "Second").IsDefault);
            var main = context.GetDatabaseStateItem("Main").itemColumn;
            Assert.Equal("90804.046", main.Single(x => x.subCode == "Version").value);
            Assert.Equal("Preferred name", main.Single(x => x.subCode == "TextField01Desc").value);
            Assert.Equal("Locker number", main.Single(x => x.subCode == "Field01Desc").value);
            Assert.Equal("Second", context.GetDatabaseStateItem("default").itemColumn.Single(x => x.subCode == "Code").value);
            // The published lookup list ends with a trailing comma, and the published pattern must
            // match " second " in lower case with the spaces.
            Assert.Equal("Main,Second,default,", context.productItem.stateValues.items.Single(x => x.code == "DatabaseLookupValid").value);
            Assert.Matches((string)context.productItem.stateValues.items.Single(x => x.code == "DatabaseLookupValidRegEx").value, " second ");

            // Takes the newest connection log by write time, since earlier runs may have left
            // others.
            var log = new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Example Vendor"))
                .GetFiles("SharperLight Connection Log*.txt").OrderBy(x => x.LastWriteTime).Last();
            Assert.Contains("'Missing{1}' - Testing FAILED.", File.ReadAllText(log.FullName));
        }

        [Fact]
        public void StartupExtractsTheTools()
        {
            // The tools folder is removed first, so the files found afterwards can only come from
            // this startup.
            var tools = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "JalraNex", "Tools");
            if (Directory.Exists(tools))
                Directory.Delete(tools, true);

            Start(m_folder, "DSN-1=Main");

            Assert.Equal(new[] { "DotNetZip.dll", "JalviTo.Common.dll", "JalviTo.Writebacks.exe", "Updater.exe", "WebChannel.exe" },
                Directory.GetFiles(tools).Select(Path.GetFileName).OrderBy(x => x));
            // Compares extracted files byte for byte with the sibling projects' build outputs,
            // found four folders above the test output. The configuration folder name, such as
            // Debug, is taken from the output folder's parent.
            var output = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            foreach (var built in new[] { "JalviTo.Common/bin/{0}/net48/JalviTo.Common.dll", "JalviTo.Updater/bin/{0}/net48/Updater.exe", "JalviTo.WebChannel/bin/{0}/net48/WebChannel.exe" })
                Assert.Equal(File.ReadAllBytes(Path.Combine(output.FullName, "../../../..", string.Format(built, output.Parent.Name))),
                    File.ReadAllBytes(Path.Combine(tools, Path.GetFileName(built))));
        }

        [Fact]
        public void UpgradeRunsOnlyWhenTheDatabaseIsOlder()
        {
            // The first start installs version 1.0.0.0. A newer stored version (9.0) is left
            // alone, while an older one (0.9) is upgraded again.
            Start(m_folder, "DSN-1=Main");
            Assert.Equal("1.0.0.0", Query(m_folder, "Main", "SELECT Version FROM JalraNexVersion"));

            Query(m_folder, "Main", "UPDATE JalraNexVersion SET Version = '9.0'");
            Start(m_folder, "DSN-1=Main");
            Assert.Equal("9.0", Query(m_folder, "Main", "SELECT Version FROM JalraNexVersion"));

            Query(m_folder, "Main", "UPDATE JalraNexVersion SET Version = '0.9'");
            Start(m_folder, "DSN-1=Main");
            Assert.Equal("1.0.0.0", Query(m_folder, "Main", "SELECT Version FROM JalraNexVersion"));
        }

        [Fact]
        public void TestConnectionShowsWhetherItConnects()
        {
            var context = Start(m_folder, "DSN-1=Main", "DSN-2=Second", "user=admin", "dB=Second");
            string shown = null;
            // OnTestConnection does not return while its window is open, so this WinForms timer
            // polls every 100 ms on the same message loop. It reads the result and closes the
            // window, letting the call return. If the window never appears, shown stays null and
            // the assertion fails.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var window = Application.OpenForms.OfType<ConnectionTest>().FirstOrDefault();
                if (window == null) return;
                // The timer is stopped before the window is closed, so no further tick touches it.
                timer.Stop();
                shown = window.Result.Text;
                window.Close();
            };
            timer.Start();

            EntryPoints.OnTestConnection(context);

            Assert.Equal("Connected to 'Second'.", shown);
        }

        [Fact]
        public void TablePreProcessLogsTheUserOnAndLogoffLogsOff()
        {
            // The domain prefix is expected to be stripped, leaving "admin" in the logon record.
            // The query connection must use the default DSN.
            var context = Start(m_folder, "DSN-1=Main", "DSN-2=Second", "Default=Second", "user=DOMAIN\\admin");

            EntryPoints.OnTablePreProcess(context);

            Assert.Contains("DSN=Second;", ((MainDetails)context.queryItem.details).sqlStatement.conn.idbConnection.ConnectionString);
            Assert.Equal("admin", Query(m_folder, "Second", "SELECT UserName FROM Logon WHERE LogoffTime IS NULL"));

            EntryPoints.OnUserLogoff(context);

            Assert.Equal(0, Query(m_folder, "Second", "SELECT COUNT(*) FROM Logon WHERE LogoffTime IS NULL"));
        }

        [Fact]
        public void AUserWithNoOperatorIsRefused()
        {
            // "nobody" has no operator in Main, so pre-processing must throw instead of logging
            // on.
            var context = Start(m_folder, "DSN-1=Main", "user=nobody", "dB=Main");

            Assert.Throws<AuthenticationException>(() => EntryPoints.OnTablePreProcess(context));
        }

        [Fact]
        public void UserStateValuesAreKeptPerSession()
        {
            // The second context shares the product item but is its own session. Each context
            // keeps its last value, and an unset key gives null.
            var context = Start(m_folder, "DSN-1=Main");
            var other = Example.Program.NewContext(new System.Collections.Generic.Dictionary<string, string>());
            other.productItem = context.productItem;

            context.SetUserStateValue("Main", "Resident", "R1");
            other.SetUserStateValue("Main", "Resident", "R2");
            context.SetUserStateValue("Main", "Resident", "R3");

            Assert.Equal("R3", context.GetUserStateValue("Main", "Resident"));
            Assert.Equal("R2", other.GetUserStateValue("Main", "Resident"));
            Assert.Null(context.GetUserStateValue("Main", "Location"));
        }
    }
}
