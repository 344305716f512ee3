using System;
using System.IO;
using CareDb;
using md.Schema.Process;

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

        protected object Query(string sql) => PluginStartTests.Query(m_folder, "Main", sql);

        public void Dispose()
        {
            Directory.Delete(m_folder, true);
        }
    }
}
