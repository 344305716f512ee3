using System;
using System.IO;
using System.Linq;
using CalreTix.Writebacks;
using CareDb;
using md.Schema.Process;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Tests on databases of the care database stand-in, made from its seed in a folder of their own.
    /// </summary>
    public abstract class CareDbTests : IDisposable
    {
        protected readonly string m_folder = Path.Combine(Path.GetTempPath(), "caredb-" + Guid.NewGuid());

        protected CareDbTests(params string[] dsns)
        {
            foreach (var dsn in dsns)
                CareDbConnection.Create(m_folder, dsn);
        }

        /// <summary>
        /// The plug-in started on database Main for user admin, with the CSV's rows (the first holds the
        /// field descriptions) as writeback records of the table, as the example host makes them.
        /// </summary>
        protected Context Writeback(string table, params string[] csv)
        {
            var file = Path.Combine(m_folder, table + ".csv");
            File.WriteAllLines(file, csv);
            var context = PluginStartTests.Start(m_folder, "DSN-1=Main", "user=admin", "dB=Main");
            Example.Program.Records(context, table, file);
            return context;
        }

        /// <summary>The records validated by the generic pre-process.</summary>
        protected Context Validated(string table, params string[] csv)
        {
            var context = Writeback(table, csv);
            Writebacks.OnTableWritebackPreProcess(context);
            return context;
        }

        /// <summary>Validated without error, then saved by the generic post-process.</summary>
        protected Context Saved(string table, params string[] csv)
        {
            var context = Validated(table, csv);
            Assert.Equal("", Errors(context));
            Writebacks.OnTableWritebackPostProcess(context);
            return context;
        }

        /// <summary>The status list, each as "row,column description".</summary>
        protected static string Errors(Context context)
        {
            return string.Join("; ", context.writebackStatusList.Select(x => x.rowIndex + "," + x.colIndex + " " + x.description));
        }

        protected object Query(string sql) => PluginStartTests.Query(m_folder, "Main", sql);

        public void Dispose()
        {
            Directory.Delete(m_folder, true);
        }
    }
}
