// Stand-in for the care database server: an ADO.NET connection that runs the plug-in's SQL on SQLite
// (Mono.Data.Sqlite). One database file per DSN, in the folder the connection string names; its tables
// live in schema "care", so that care.X and X both resolve.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace CareDb
{
    public class CareDbConnection : IDbConnection
    {
        SqliteConnection m_inner;

        public CareDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }
        public int ConnectionTimeout => 5;
        public string Database => Setting("DSN");
        public ConnectionState State => m_inner == null ? ConnectionState.Closed : m_inner.State;
        /// <summary>The logon that CSFillConnectionSecurity tied this connection to.</summary>
        public string LogonUniq { get; set; }
        internal SqliteConnection Inner => m_inner;

        public string FileName => Path.Combine(Setting("Folder"), Setting("DSN") + ".db");

        string Setting(string key)
        {
            var match = Regex.Match(ConnectionString ?? "", @"(?:^|;)\s*" + key + @"\s*=([^;]*)", RegexOptions.IgnoreCase);
            return match.Success ? match.Groups[1].Value.Trim() : "";
        }

        /// <summary>Makes the database file of a DSN from the seed script.</summary>
        public static void Create(string folder, string dsn)
        {
            Directory.CreateDirectory(folder);
            var conn = new CareDbConnection("DSN=" + dsn + ";Folder=" + folder);
            File.Delete(conn.FileName);
            SqliteConnection.CreateFile(conn.FileName);
            using (var stream = typeof(CareDbConnection).Assembly.GetManifestResourceStream("CareDb.seed.sql"))
            using (var reader = new StreamReader(stream))
            {
                conn.Open();
                using (var cmd = conn.m_inner.CreateCommand())
                {
                    cmd.CommandText = reader.ReadToEnd();
                    cmd.ExecuteNonQuery();
                }
                conn.Close();
            }
        }

        public void Open()
        {
            if (!File.Exists(FileName))
                throw new DataException(string.Format("Data source name '{0}' not found in '{1}'", Setting("DSN"), Setting("Folder")));
            m_inner = new SqliteConnection("Data Source=:memory:");
            m_inner.Open();
            using (var cmd = m_inner.CreateCommand())
            {
                cmd.CommandText = "ATTACH DATABASE @file AS care; PRAGMA care.journal_mode=WAL; PRAGMA busy_timeout=10000; PRAGMA foreign_keys=OFF;";
                cmd.Parameters.Add(new SqliteParameter("@file", FileName));
                cmd.ExecuteNonQuery();
            }
        }

        public void Close()
        {
            if (m_inner != null)
                m_inner.Dispose();
            m_inner = null;
        }

        public void Dispose()
        {
            Close();
        }

        public IDbTransaction BeginTransaction()
        {
            return new CareDbTransaction(this, m_inner.BeginTransaction());
        }

        public IDbTransaction BeginTransaction(IsolationLevel il)
        {
            // The isolation level is ignored in this stub and the plain BeginTransaction is used,
            // unlike ADO.NET providers, whose BeginTransaction(IsolationLevel) starts the
            // transaction at the requested level.
            return BeginTransaction();
        }

        public void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        public IDbCommand CreateCommand()
        {
            return new CareDbCommand { Connection = this };
        }
    }

    public class CareDbTransaction : IDbTransaction
    {
        internal SqliteTransaction Inner { get; }

        public CareDbTransaction(CareDbConnection connection, SqliteTransaction inner)
        {
            Connection = connection;
            Inner = inner;
        }

        public IDbConnection Connection { get; }
        public IsolationLevel IsolationLevel => Inner.IsolationLevel;
        public void Commit() => Inner.Commit();
        public void Rollback() => Inner.Rollback();
        public void Dispose() => Inner.Dispose();
    }

    public class CareDbParameter : IDbDataParameter
    {
        public DbType DbType { get; set; }
        public ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public bool IsNullable => true;
        public string ParameterName { get; set; }
        public string SourceColumn { get; set; }
        public DataRowVersion SourceVersion { get; set; }
        public object Value { get; set; }
        public byte Precision { get; set; }
        public byte Scale { get; set; }
        public int Size { get; set; }
    }

    /// <summary>Takes any IDataParameter, e.g. the OdbcParameter the logon adds, and binds them by position.</summary>
    public class CareDbParameterCollection : ArrayList, IDataParameterCollection
    {
        public object this[string parameterName]
        {
            get => this[IndexOf(parameterName)];
            set => this[IndexOf(parameterName)] = value;
        }

        public bool Contains(string parameterName) => IndexOf(parameterName) >= 0;

        public int IndexOf(string parameterName)
        {
            for (int i = 0; i < Count; i++)
                if (((IDataParameter)this[i]).ParameterName == parameterName)
                    return i;
            return -1;
        }

        public void RemoveAt(string parameterName) => RemoveAt(IndexOf(parameterName));
    }

    public class CareDbCommand : IDbCommand
    {
        readonly CareDbParameterCollection m_parameters = new CareDbParameterCollection();

        public string CommandText { get; set; }
        public int CommandTimeout { get; set; }
        public CommandType CommandType { get; set; } = CommandType.Text;
        public IDbConnection Connection { get; set; }
        public IDataParameterCollection Parameters => m_parameters;
        public IDbTransaction Transaction { get; set; }
        public UpdateRowSource UpdatedRowSource { get; set; }

        internal CareDbConnection CareConnection => (CareDbConnection)Connection;
        internal IDataParameter[] Arguments => m_parameters.Cast<IDataParameter>().Where(p => p.Direction != ParameterDirection.ReturnValue).ToArray();

        /// <summary>
        /// Cancel has an empty body here, so a running command is not stopped, whereas a provider's
        /// Cancel tries to stop it.
        /// </summary>
        public void Cancel() { }
        public void Prepare() { }
        public void Dispose() { }

        public IDbDataParameter CreateParameter()
        {
            return new CareDbParameter();
        }

        public IDataReader ExecuteReader()
        {
            return Run().CreateDataReader();
        }

        public IDataReader ExecuteReader(CommandBehavior behavior)
        {
            // The behavior flags are dropped in this stub. CommandBehavior.CloseConnection, for
            // example, does not close the connection when the reader closes, as it does with
            // ADO.NET providers.
            return ExecuteReader();
        }

        public int ExecuteNonQuery()
        {
            // Gives the number of rows in the statement's result, not the rows affected that
            // IDbCommand.ExecuteNonQuery reports for INSERT, UPDATE and DELETE. A write whose
            // result holds no rows gives 0 here.
            return Run().Rows.Count;
        }

        public object ExecuteScalar()
        {
            var table = Run();
            return table.Rows.Count > 0 && table.Columns.Count > 0 ? table.Rows[0][0] : null;
        }

        DataTable Run()
        {
            var text = CommandText.Trim();
            var call = Regex.Match(text, @"^(?:\?\s*=\s*)?(?:exec|call)\s+([\w.""]+)", RegexOptions.IgnoreCase);
            if (call.Success)
                return Procedures.Run(this, call.Groups[1].Value.Replace("\"", ""));
            // SELECT columns FROM care._Function(?,..): the function is answered like a procedure.
            var function = Regex.Match(text, @"^SELECT\s+(.+?)\s+FROM\s+(?:care\.)?(_\w+)\s*\([\s?,]*\)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (function.Success)
                return Procedures.Run(this, function.Groups[2].Value).DefaultView.ToTable(false, function.Groups[1].Value.Split(',').Select(c => c.Trim()).ToArray());
            return Query(Dialect.Rewrite(this, text), Arguments.Select(p => p.Value).ToArray());
        }

        /// <summary>Runs SQLite text with ? parameters bound by position, in this command's transaction.</summary>
        internal DataTable Query(string sql, params object[] values)
        {
            using (var cmd = CareConnection.Inner.CreateCommand())
            {
                if (Transaction != null)
                    cmd.Transaction = ((CareDbTransaction)Transaction).Inner;
                int n = 0;
                cmd.CommandText = Dialect.OutsideQuotes(sql, @"\?", m => "@p" + n++);
                for (int i = 0; i < n; i++)
                    cmd.Parameters.Add(new SqliteParameter("@p" + i, Bindable(values[i])));
                using (var reader = cmd.ExecuteReader())
                    return Load(reader);
            }
        }

        static object Bindable(object value)
        {
            if (value == null || value == DBNull.Value) return DBNull.Value;
            if (value is DateTime) return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss");
            if (value is TimeSpan) return ((TimeSpan)value).ToString(@"hh\:mm\:ss");
            if (value is bool) return (bool)value ? 1 : 0;
            if (value is char) return value.ToString();
            return value;
        }

        /// <summary>Copies the rows, giving computed integers back as int and *Uniq keys as the strings they are, as the server does.</summary>
        static DataTable Load(IDataReader reader)
        {
            var table = new DataTable();
            for (int i = 0; i < reader.FieldCount; i++)
            {
                var name = reader.GetName(i);
                table.Columns.Add(table.Columns.Contains(name) ? "Column" + i : name, typeof(object));
            }
            while (reader.Read())
                table.Rows.Add(Enumerable.Range(0, reader.FieldCount)
                    .Select(i => reader.GetValue(i) is long l ? (reader.GetName(i).EndsWith("Uniq", StringComparison.OrdinalIgnoreCase) ? l.ToString() : (object)checked((int)l)) : reader.GetValue(i)).ToArray());
            return table;
        }
    }
}
