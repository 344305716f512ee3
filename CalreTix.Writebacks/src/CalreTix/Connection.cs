/*
 * Resolves a connection code from the query filter, finds or creates one Database per connection
 * item and user session in a shared static list, and logs on through stored procedures before
 * running queries. Connection is the per-call entry point and delegates each query to that
 * Database, optionally inside a transaction held on a separate connection instance. Database wraps
 * its shared connection in ZalroVikDbConnection, so Close and Dispose only restart an idle timer.
 * When that timer fires, the wrapper calls back into Database to log off and then closes the inner
 * connection. The next GetConnectionInstance replaces the timed-out instance and logs on again.
 * ContextExtensions keep per-session key/value state under a "Db-" state item.
 */
using System.Linq;
using System.Security.Authentication;
using System;
using System.Collections.Generic;
using System.Timers;
using System.Data;
using md.Connection;
using md.Library;
using md.Schema.Process;
using md.Schema.State;
using md.Types;
using md;
using CalreTix.Writebacks;
using StateItem = md.Schema.State.Item;

namespace CalreTix {
    /// <summary>
    /// Describes one configured database connection. The constructor sets every text field to empty
    /// and Type to -1, but ConnectionTemplate and ConnDetails stay null until assigned, and
    /// Database's constructor calls ConnDetails.CreateInstance.
    /// </summary>
    public class ZalroVikConnectionItem
    {
        public ZalroVikConnectionItem()
        {
            Code = "";
            Dsn = "";
            Service = "";
            DatabaseName = "";
            Computer = "";
            Version = "";
            Type = -1;
            TypeDesc = "";
            InitialCatalog = "";
        }

        public Template.Item ConnectionTemplate { get; set; }
        public ItemDetails ConnDetails { get; set; }

        public string Code { get; set; }
        public string Dsn { get; set; }
        public string Service { get; set; }
        public string DatabaseName { get; set; }
        public string Computer { get; set; }
        public string Version { get; set; }
        public bool IsDefault { get; set; }

        public int Type { get; set; }
        public string TypeDesc { get; set; }
        public string InitialCatalog { get; set; }

        /// <summary>
        /// Builds a one-row select with each field as a quoted literal column. Validation is the
        /// first ten characters of a database-side SHA1 hash of Service, DatabaseName, Computer and
        /// Type, in that order (placeholders 3, 2, 4, 6).
        /// </summary>
        public string ToSql()
        {
            return string.Format(@"select '{0}' AS ""Code""
                                         ,'{1}' AS ""DSN""
                                         ,'{2}' AS ""DatabaseName""
                                         ,'{3}' AS ""Service""
                                         ,'{4}' AS ""Computer""
                                         ,'{5}' AS ""Version""  
                                         ,'{6}' AS ""Type""    
                                         ,'{7}' AS ""TypeDesc""    
                                         ,'{8}' AS ""InitialCatalog""
                                         ,SUBSTRING(HASH('{3}' + '{2}' + '{4}' + '{6}', 'sha1'), 1, 10) AS ""Validation""
",
                    Quote(Code), Quote(Dsn), Quote(DatabaseName), Quote(Service), Quote(Computer), Quote(Version), Quote(Type), Quote(TypeDesc), Quote(InitialCatalog));
        }

        // escapes a value for use inside a single-quoted SQL literal
        static string Quote(object value) {
            // Null becomes an empty string, and a value such as it's becomes it''s. Type goes
            // through ToString, so the default -1 is written as "-1".
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        public bool IsDefaultConnection(string defaultDsn) {
            // A null or empty defaultDsn never matches, even against an empty Dsn, and the
            // comparison ignores case.
            return !string.IsNullOrEmpty(defaultDsn) && defaultDsn.EqualsIgnoreCase(Dsn);
        }

        /// <summary>
        /// The copy leaves ConnectionTemplate, ConnDetails and IsDefault unset, so the clone has
        /// null ConnDetails and IsDefault false.
        /// </summary>
        public ZalroVikConnectionItem Clone(string newCode = null) {
            return new ZalroVikConnectionItem
            {
                Code = newCode ?? Code,
                Dsn = Dsn,
                DatabaseName = DatabaseName,
                Service = Service,
                Computer = Computer,
                Version = Version,
                Type = Type,
                TypeDesc = TypeDesc,
                InitialCatalog = InitialCatalog
            };
        }
    }
    /// <summary>
    /// Forwards every IDbConnection member to the inner connection, except that Close and Dispose
    /// only restart a one-shot idle timer. A caller's using block therefore leaves the connection
    /// open. If no Close or Dispose comes within TimeToLive seconds, OnDispose tears it down.
    /// </summary>
    public class ZalroVikDbConnection : IDbConnection {
        Timer m_timer;

        IDbConnection InCon { get; set; }
        public double TimeToLive {
            get;
            set;
        }
        public bool IsDisposed { get; private set; }
        public Action DisposeCallback { get; private set; }

        ZalroVikDbConnection() {
            // Seconds: the default 60 becomes a 60000 ms interval. It is read only when the Timer
            // property first builds the timer, so a later change does not affect an existing
            // timer.
            TimeToLive = 60;
        }

        public ZalroVikDbConnection(IDbConnection dbConnection, Action disposeCallback)
            : this() {
            InCon = dbConnection;
            // Database passes its InternalLogoffFromDatabase here, so idle expiry logs the session
            // off.
            DisposeCallback = disposeCallback;
        }

        public string ConnectionString {
            get {
                return InCon.ConnectionString;
            }
            set {
                InCon.ConnectionString = value;
            }
        }

        public int ConnectionTimeout {
            get {
                return InCon.ConnectionTimeout;
            }
        }

        public string Database {
            get {
                return InCon.Database;
            }
        }

        public ConnectionState State {
            get {
                return InCon.State;
            }
        }

        public IDbTransaction BeginTransaction() {
            return InCon.BeginTransaction();
        }

        public IDbTransaction BeginTransaction(IsolationLevel il) {
            return InCon.BeginTransaction(il);
        }

        public void ChangeDatabase(string databaseName) {
            InCon.ChangeDatabase(databaseName);
        }

        public IDbCommand CreateCommand() {
            return InCon.CreateCommand();
        }

        public void Open() {
            InCon.Open();
        }

        public void Close() {
            //dont close it !!!!
            Timer.Stop();
            Timer.Start();
        }

        public void Dispose() {
            //don't dispose it !!!
            Timer.Stop();
            Timer.Start();
        }
        /// <summary>
        /// Closes the inner connection but restarts the timer, so OnDispose would still fire later
        /// unless DisposeForReal follows, as it does in Database.LogoffFromDatabase.
        /// </summary>
        public void CloseForReal() {
            Timer.Stop();
            Timer.Start();
            InCon.Close();
        }
        /// <summary>
        /// Stops the timer first so OnDispose and its callback cannot run afterwards. Setting
        /// IsDisposed makes Database.GetConnectionInstance build a new instance.
        /// </summary>
        public void DisposeForReal() {
            Timer.Stop();
            InCon.Dispose();
            IsDisposed = true;
        }
        /// <summary>
        /// Created on first use. AutoReset false makes it fire once per Start. With no
        /// SynchronizingObject, Elapsed is raised on a thread-pool thread, so OnDispose runs off
        /// the caller's thread.
        /// </summary>
        Timer Timer {
            get {
                if (m_timer == null) {
                    m_timer = new Timer(TimeToLive * 1000) {
                        AutoReset = false
                    };

                    m_timer.Elapsed += (s, e) => OnDispose();
                }

                return m_timer;
            }
        }

        void OnDispose() {
            // The callback runs before InCon is touched, so a callback such as Database's logoff
            // can still run its procedure over this open connection.
            if (DisposeCallback != null)
                DisposeCallback();
            if (InCon.State == ConnectionState.Open)
                InCon.Close();
            InCon.Dispose();
            // From here on, the forwarding members have no inner connection. IsDisposed is how
            // Database detects this state.
            InCon = null;
            Timer.Stop();
            Timer.Dispose();

            IsDisposed = true;
        }
    }

    /// <summary>
    /// Static helpers for the operator lookup, logon and reconnect procedures. The "?" placeholders
    /// are positional, so AddParam order must match the procedure's parameter order.
    /// </summary>
    public class BaseQueries {
        public static string GetOperatorUniq(ItemInstance conn, string username, string site = null)
        {
            using (var cmd = Access.ParameterStart(conn)) {
                cmd.AddParam("@Username", username)
                    .AddParam("@CsmsSiteCode", site)
                    .CommandText =
                    "exec _SharperlightFindOperator ?, ?";

                using (var dataReader = cmd.ExecuteReader()) {
                    dataReader.Read();
                    // The first column of the first row. The as-cast gives null for DBNull or a
                    // non-string value, and that is reported as an AuthenticationException.
                    var operatorUniq = dataReader.GetValue(0) as string;

                    if (operatorUniq == null)
                        throw new AuthenticationException(string.Format("{0} does not have authorisation to view this data.", username));

                    return operatorUniq;
                }
            }
        }


        public static string LogonToDatabase(ItemInstance conn, string operatorUniq, string username) {
            // GetEntryAssembly can be null when hosted from unmanaged code, hence the fallback.
            // ExePath is sent as empty when neither assembly is available.
            var entryAssembly = System.Reflection.Assembly.GetEntryAssembly() ?? System.Reflection.Assembly.GetCallingAssembly();
            var path = entryAssembly != null ? entryAssembly.Location : "";

            // The same module id is passed by ReconnectToDatabase.
            const int appId = 27;

            // Output parameter of length 10 that receives the logon id. It is added after the ten
            // inputs so it binds to the eleventh placeholder, and its Value is read after
            // ExecuteNonQuery.
            var logonUniqParam = new System.Data.Odbc.OdbcParameter
            {
                ParameterName = "@LogonUniq",
                Direction = ParameterDirection.Output,
                DbType = DbType.String,
                Size = 10,
                Value = DBNull.Value,
                Scale = 0
            };

            var userNameParts = username.Split(new[] { '\\'}); // Should be 'DOMAIN\userName'
            if (userNameParts.Length > 1)
                username = userNameParts[1]; // So now only the userName is passed and not the DOMAIN\userName

            using (var cmdBase = Access.ParameterStart(conn)) {
                cmdBase.CommandText =
                    "exec _SharperLightLogon ?,?,?,?,?, ?,?,?,?,?, ?";

                cmdBase
                    .AddParam("@OperatorUniq", operatorUniq)
                    .AddParam("@MachineName", "JalviTo@" + Environment.MachineName)
                    .AddParam("@UserName", username)
                    .AddParam("@LogonTime", DateTime.Now, DbType.DateTime)
                    .AddParam("@LogoffTime", null, DbType.DateTime)
                    .AddParam("@ModuleId", appId)
                    .AddParam("@AuthenticationType", 0)
                    .AddParam("@Domain", Environment.UserDomainName)
                    .AddParam("@ExePath", path)
                    .AddParam("@OperatingSystem", Environment.OSVersion.ToString());

                cmdBase.Parameters.Add(logonUniqParam);
                cmdBase.ExecuteNonQuery();

                // Null when the procedure leaves the output as DBNull or as a non-string value.
                return logonUniqParam.Value as string;
            }
        }

        /// <summary>
        /// Re-applies an existing logon id to a connection through CSFillConnectionSecurity instead
        /// of logging on again. Database.PerformLogon uses it once LogonUniq is set.
        /// </summary>
        public static void ReconnectToDatabase(ItemInstance conn, string logonUniq) {
            const int appId = 27;

            using (var cmdBase = Access.ParameterStart(conn)) {
                cmdBase
                    .AddParam("@ilogonUniq", logonUniq)
                    .AddParam("@iModuleId", appId)
                    .CommandText =
                        "exec CSFillConnectionSecurity ?,?";

                cmdBase.ExecuteNonQuery();
            }
        }
    }

    /// <summary>
    /// One instance per connection item and session, shared through Connection.DatabaseList. It
    /// owns an ItemInstance that is replaced after the wrapper times out. It keeps OperatorUniq and
    /// LogonUniq across those replacements so it can reconnect or log on again.
    /// </summary>
    public class Database {
        public Database(ZalroVikConnectionItem template, Guid sessionId) {
            Template = template;
            SessionIdentifier = sessionId;
            DbConnection = template.ConnDetails.CreateInstance();
        }

        public void Setup(string username) {
            // Requests from the same session share this object, so the lock serialises Setup.
            // IsSetup is checked inside the lock, so only the first caller performs the logon.
            lock (this) {
                if (IsSetup)
                    return;

                try {
                    JalviToUsername = username;
                    OperatorUniq = BaseQueries.GetOperatorUniq(DbConnection, username);
                    PerformLogon(DbConnection);
                    
                    // Wrapping comes after logon, so the logon procedures run on the unwrapped
                    // connection.
                    WrapConnection();
                    IsSetup = true;
                } catch {
                    Access.ConnectionClose(DbConnection);
                    throw;
                }

            }

        }

        bool IsSetup {
            get;
            set;
        }

        public string JalviToUsername { get; private set; }
        public string OperatorUniq { get; private set; }
        public Guid SessionIdentifier { get; private set; }
        public string LogonUniq { get; private set; }

        public ZalroVikConnectionItem Template {
            get;
            private set;
        }

        ItemInstance DbConnection {
            get;
            set;
        }

        void WrapConnection() {
            // Idempotent: an instance that is already wrapped is left as is, so the timer and
            // callback are not duplicated.
            var wrapper = DbConnection.idbConnection as ZalroVikDbConnection;
            if (wrapper == null) {
                DbConnection.idbConnection = new ZalroVikDbConnection(DbConnection.idbConnection, InternalLogoffFromDatabase);
            }
        }

        void PerformLogon(ItemInstance conn) {
            // An empty OperatorUniq skips logon entirely. The first call logs on and stores the
            // id, and later calls reconnect with it until InternalLogoffFromDatabase clears
            // LogonUniq, after which the next call performs a full logon.
            if (!string.IsNullOrEmpty(OperatorUniq)) {
                if (LogonUniq == null)
                    LogonUniq = BaseQueries.LogonToDatabase(conn, OperatorUniq, JalviToUsername);
                else 
                    BaseQueries.ReconnectToDatabase(conn, LogonUniq);
            }
        }

        /// <summary>
        /// For example, after 60 idle seconds the timer has logged off and disposed the wrapper.
        /// This call then creates a fresh instance. If its connection is null or closed,
        /// PerformLogon runs, and because LogonUniq was cleared it logs on again rather than
        /// reconnecting. The fresh connection is then wrapped.
        /// </summary>
        public ItemInstance GetConnectionInstance() {
            var wrapper = DbConnection.idbConnection as ZalroVikDbConnection;
            if (wrapper != null && wrapper.IsDisposed)
                DbConnection = Template.ConnDetails.CreateInstance();

            var connection = DbConnection.idbConnection;
            if (connection == null || connection.State == ConnectionState.Closed)
                PerformLogon(DbConnection);

            WrapConnection();
            return DbConnection;
        }

        /// <summary>
        /// Not stored and not wrapped, so disposing its connection really disposes it.
        /// Connection.BeginTransaction uses it, and Commit or Rollback disposes it.
        /// </summary>
        public ItemInstance GetIsolatedConnectionInstance() {
            ItemInstance instance = Template.ConnDetails.CreateInstance();
            PerformLogon(instance);
            return instance;
        }

        public IDbCommand GetCommand(Action<IDbCommand> addParams, IDbTransaction transaction) {
            // Inside a transaction, the command is created on the transaction's own connection and
            // enlisted. Otherwise it goes through the shared, wrapped instance. addParams runs
            // last, on either command.
            var cmd = transaction != null ? transaction.Connection.CreateCommand() : Access.ParameterStart(GetConnectionInstance());
            if (transaction != null)
                cmd.Transaction = transaction;

            if (addParams != null)
                addParams(cmd);

            return cmd;
        }

        /// <summary>
        /// Returns the first column of the first row, or null when there is no row or no column.
        /// </summary>
        public object ExecuteScalarProc(string procName, Action<IDbCommand> addParams, IDbTransaction transaction) {
            using (var cmd = GetCommand(addParams, transaction)) {
                string parsedProcName = SetProcedure(cmd, procName);

                using (var reader = Access.DataReaderOpen(cmd, parsedProcName)) {
                    if (reader.Read()) {
                        if (reader.FieldCount >= 1)
                            return reader[0];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Copies each row into an object array of FieldCount values. An empty result gives an
        /// empty array rather than null, and a zero-column result stops reading.
        /// </summary>
        public object[][] ExecuteReader(string sqlCmd, Action<IDbCommand> addParams, IDbTransaction transaction) {
            var rows = new List<object[]>();
            object[] row;

            using (var cmd = GetCommand(addParams, transaction)) {
                using (var dr = Access.DataReaderOpen(cmd, sqlCmd)) {
                    while (dr.Read()) {
                        if (dr.FieldCount < 1)
                            break;

                        row = Enumerable.Range(0, dr.FieldCount).Select(i => dr[i]).ToArray();
                        rows.Add(row);
                    }
                }
            }
            
            return rows.ToArray();
        }

        public int FetchCount(string sqlCmd, Action<IDbCommand> addParams, IDbTransaction transaction) {
            using (var cmd = GetCommand(addParams, transaction)) {
                using (var dr = Access.DataReaderOpen(cmd, sqlCmd)) {
                    // No rows gives 0. A DBNull first value makes Convert.ToInt32 throw
                    // InvalidCastException.
                    return dr.Read() ? System.Convert.ToInt32(dr[0]) : 0;
                }
            }
        }

        public object ExecuteScalar(string sqlCmd, Action<IDbCommand> addParams, IDbTransaction transaction) {
            using (var cmd = GetCommand(addParams, transaction)) {
                using (var dr = Access.DataReaderOpen(cmd, sqlCmd)) {
                    // DBNull in the first column is returned as DBNull; only an empty result gives
                    // null.
                    return dr.Read() ? dr[0] : null;
                }
            }
        }

        /// <summary>
        /// For example, "MyProc" with two input parameters and one ReturnValue parameter becomes
        /// "CALL MyProc(" plus two question marks joined by Aggregate(",") plus ")", then gets the
        /// "? = " prefix. The resulting text is what the caller passes to DataReaderOpen.
        /// </summary>
        string SetProcedure(IDbCommand cmd, string name)
        {
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "CALL " + name + "({0})";

            if (AddParameterQs(cmd))
                cmd.CommandText = "? = " + cmd.CommandText;

            return cmd.CommandText;
        }

        // replaces the {0} in cmd with question mark placeholders and reports whether cmd has a return value parameter.
        bool AddParameterQs(IDbCommand cmd)
        {
            var parameters = cmd.Parameters.Cast<IDataParameter>();

            cmd.CommandText = string.Format(cmd.CommandText, parameters.Where(p => p.Direction != ParameterDirection.ReturnValue).Select(p => "?").Aggregate(","));
            return parameters.Any(x => x.Direction == ParameterDirection.ReturnValue);
        }

        public void LogoffFromDatabase() {
            //these lines sets the logonUniq to null explicitly, so we may (re)login to the server.
            InternalLogoffFromDatabase();
            var con = DbConnection.idbConnection as ZalroVikDbConnection;
            if (con != null && !con.IsDisposed) {
                con.CloseForReal();
                con.DisposeForReal();
            }
        }

        void InternalLogoffFromDatabase() {
            // These parameter names carry no "@" prefix, but binding is positional through the
            // CALL placeholders.
            ExecuteScalarProc("_SharperLightLogoff", cmd =>
            {
                cmd
                    .AddParam("LogonUniq", LogonUniq)
                    .AddParam("LogoffTime", DateTime.Now);
            }, null);
            
            Access.ConnectionClose(DbConnection);
            // Clearing the id makes the next PerformLogon do a full logon instead of a reconnect.
            LogonUniq = null;
        }
    }

    /// <summary>
    /// Per-session values live under the state item "Db-" plus the database name. Its columns are
    /// keyed by the session id string, and each column holds a List of StateItems keyed by code.
    /// </summary>
    public static class ContextExtensions
    {
        public static StateItem GetDatabaseStateItem(this Context context, string database)
        {
            // For example, "Sales" gives "Db-Sales". string.Equals is an ordinal, case-sensitive
            // match.
            var code = "Db-" + database;
            return context.productItem.stateValues.items.FirstOrDefault(x => string.Equals(x.code, code));
        }

        public static void SetUserStateValue(this Context context, string database, string key, object value) {
            var item = context.GetDatabaseStateItem(database);
            // With no such state item the value is dropped; no item is created.
            if (item == null)
                return;

            var sessionId = context.userSessionID.ToString();
            var sessionColumn = item.itemColumn.FirstOrDefault(x => string.Equals(x.subCode, sessionId));
            // A session without a column starts a new List. An existing key is updated, otherwise
            // it is appended, and AddOrUpdate writes the list back under the session id.
            var sessionValues = sessionColumn == null ? new List() : sessionColumn.value as List;

            if (sessionValues.FindCode(key, out _)) {
                sessionValues.Update(new StateItem(key, value));
            } else {
                sessionValues.Add(new StateItem(key, value));
            }

            item.itemColumn.AddOrUpdate(sessionId, sessionValues);
        }

        public static object GetUserStateValue(this Context context, string database, string key) {
            var item = context.GetDatabaseStateItem(database);
            if (item == null)
                return null;

            var sessionId = context.userSessionID.ToString();
            var sessionColumn = item.itemColumn.FirstOrDefault(x => string.Equals(x.subCode, sessionId));
            if (sessionColumn == null)
                return null;

            // The cast requires the column value to be a List, as SetUserStateValue stores it.
            List sessionValues = (List)sessionColumn.value;
            if (sessionValues.FindCode(key, out object foundItem))
                return foundItem;

            return null;
        }
    }

    /// <summary>
    /// Created per call over a Context. It caches the Database for the current code and session,
    /// and holds the transaction from BeginTransaction until Commit or Rollback.
    /// </summary>
    public class Connection {
        IDbTransaction m_transaction;
        Database m_cachedDatabase;

        public Context Context {
            get;
            private set;
        }

        public Connection(Context context) {
            Context = context;
        }

        ZalroVikConnectionItem GetConnectionItem(string code) {
            // "default" in any case picks the first item flagged IsDefault. Otherwise the first
            // case-insensitive code match is used. With no match the result is null, which
            // GetDatabase turns into an exception.
            if (code.EqualsIgnoreCase("default")) {
                return Main.GlobalConnectionList.FirstOrDefault(x => x.IsDefault);
            } else {
                return Main.GlobalConnectionList.FirstOrDefault(x => x.Code.EqualsIgnoreCase(code));
            }
        }

        /// <summary>
        /// Static and shared by every Connection across sessions. Find, add and remove all happen
        /// under lock(DatabaseList).
        /// </summary>
        static List<Database> m_databaseList = new List<Database>();
        public static List<Database> DatabaseList {
            get {
                return m_databaseList;
            }
        }

        Database FindDatabase(ZalroVikConnectionItem connItem) {
            var sessionId = Context.userSessionID;
            return DatabaseList.FirstOrDefault(x => x.Template.Code.EqualsIgnoreCase(connItem.Code) && x.SessionIdentifier == sessionId);
        }

        Database GetDatabase() {
            var connCode = DatabaseCode;

            // The cache is reused only while code and session match. With the code "default", the
            // cached Template.Code is the real code, so this lookup runs on every call.
            // FindDatabase then returns the same Database and Setup returns early.
            if (m_cachedDatabase == null || m_cachedDatabase.Template.Code.EqualsIgnoreCase(connCode) == false || m_cachedDatabase.SessionIdentifier != Context.userSessionID)
                m_cachedDatabase = GetDatabase(GetConnectionItem(connCode));

            return m_cachedDatabase;
        }

        Database GetDatabase(ZalroVikConnectionItem connItem) {
            if (connItem == null)
            {
                throw new Exception("Connection to default database failed. " +
                    "Check the settings in Client Setup and restart the JalviTo service.");
            }

            Database database;
            // Find-or-add under the lock, so concurrent requests for one session and code share a
            // single Database. Setup runs outside the list lock and is serialised by Database's
            // own lock.
            lock (DatabaseList)
            {
                database = FindDatabase(connItem);

                if (database == null)
                {
                    database = new Database(connItem, Context.userSessionID);
                    DatabaseList.Add(database);
                }
            }

            database.Setup(Context.userSession.user.code);
            return database;
        }

        /// <summary>
        /// The "dB" filter value, trimmed, so " Sales " becomes "Sales".
        /// </summary>
        public string DatabaseCode => Context.queryItem.filter.FindCodePathValue("dB", 0, 0, "").Trim();

        public ItemInstance GetConnectionInstance() {
            return GetDatabase().GetConnectionInstance();
        }

        /// <summary>
        /// Requires BeginTransaction to have run first; the transaction and its connection are
        /// disposed and the field is cleared so another transaction can begin.
        /// </summary>
        public void Rollback()
        {
            var connection = m_transaction.Connection;
            m_transaction.Rollback();
            m_transaction.Dispose();
            connection.Dispose();
            m_transaction = null;
        }

        public void Commit()
        {
            // Captured before Commit because ADO.NET providers may clear a transaction's
            // Connection once it completes.
            var connection = m_transaction.Connection;
            m_transaction.Commit();
            m_transaction.Dispose();
            connection.Dispose();
            m_transaction = null;
        }

        public void BeginTransaction()
        {
            // Nested transactions are rejected. The transaction uses an isolated instance, so the
            // shared wrapped connection is unaffected, and every Execute method passes
            // m_transaction so its commands run on that connection.
            if (m_transaction != null) {
                throw new InvalidOperationException("Cannot start a transaction when inside another transaction");
            }

            var inst = GetDatabase().GetIsolatedConnectionInstance();

            m_transaction = inst.idbConnection.BeginTransaction();
        }

        public object ExecuteScalarProc(string procName, Action<IDbCommand> addParams) {
            return GetDatabase().ExecuteScalarProc(procName, addParams, m_transaction);
        }

        public object[][] ExecuteReader(string sqlCmd, Action<IDbCommand> addParams = null) {
            return GetDatabase().ExecuteReader(sqlCmd, addParams, m_transaction);
        }

        public int FetchCount(string sqlCmd, Action<IDbCommand> addParams) {
            return GetDatabase().FetchCount(sqlCmd, addParams, m_transaction);
        }

        public object ExecuteScalar(string sqlCmd, Action<IDbCommand> addParams) {
            return GetDatabase().ExecuteScalar(sqlCmd, addParams, m_transaction);
        }

        public void LogoffFromAllDatabases() {
            // FindDatabase filters by the current session, so only this session's Databases are
            // removed. The logoff procedure runs after the list lock is released.
            foreach (var x in Main.GlobalConnectionList) {
                Database db;
                lock (DatabaseList)
                {
                    db = FindDatabase(x);
                    if (db != null)
                        DatabaseList.Remove(db);
                }

                if (db != null)
                    db.LogoffFromDatabase();
            }
        }
    }
}
