/*
 * Sets up a product's database connections at startup and publishes them as product state values.
 * Startup reads the DSN names from the product's connection template. For each one,
 * SetupConnectionItem clones the template, connects, reads server details, runs any pending schema
 * upgrade through DoUpgrade and stores a "Db-<dsn>" state item; DSNs that fail are dropped. The
 * surviving items go into the shared s_connections list, one of them is cloned as the "default"
 * connection, and lookup SQL, a valid-code list and a matching regular expression are added to the
 * product. Startup then trims old log files and, as a separate step, stops running tool processes
 * and rewrites the embedded tool files to disk.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CalreTix.Writebacks;
using md;
using md.Library;

namespace CalreTix
{
    /// <summary>
    /// Holds process-wide static state: the connection list and the logger. Both are filled by
    /// Startup, so the other members see them only after Startup has run.
    /// </summary>
    public static class Main
    {	
        #region Globals
		
		/// <summary>
		/// Startup replaces this list with a new one, so any reference taken before Startup runs
		/// points at the old, empty list.
		/// </summary>
		private static List<ZalroVikConnectionItem> s_connections = new List<ZalroVikConnectionItem>();

        /// <summary>
        /// Returns the live list itself, not a copy, so callers see every item Startup kept and
        /// share any changes made to it.
        /// </summary>
        public static List<ZalroVikConnectionItem> GlobalConnectionList
        {
            get { return s_connections; }
        }

        /// <summary>
        /// Assigned in Startup. Every helper that logs through it depends on Startup having set it
        /// first.
        /// </summary>
        private static Logger Log { get; set; }
		
		/// <summary>
		/// Errors from building or showing the dialog are shown through the product's debug error
		/// display rather than thrown to the caller.
		/// </summary>
		public static void ShowTestConnectionWindow(Connection conn)
        {
            try
            {
                // Bring up test connection window
                using (var window = new ConnectionTest(conn))
                    window.ShowDialog();
            }
            catch (Exception ex)
            {
                md.Debug.Log.ShowError("ShowTestConnectionWindow", ex.Message);
            }
        }

        /// <summary>
        /// Builds an independent copy by writing the template to an XML string and reading it back.
        /// Later edits such as changing DSN-1 therefore leave the shared template untouched.
        /// </summary>
        public static md.Connection.Template.Item CloneConnectionDetails(md.Connection.Template.Item connectionTemplate)
        {
            return (md.Connection.Template.Item)Serialize.XmlStringRead(Serialize.XmlStringWrite(connectionTemplate), typeof(md.Connection.Template.Item));
        }
		
		public static void UserLogon(Connection conn)
		{
		}

        /// <summary>
        /// Logs the connection off from every database it holds.
        /// </summary>
        public static void UserLogoff(Connection conn)
        {
            //Connection logged off
            conn.LogoffFromAllDatabases();
        }

		/// <summary>
        /// Looks at current connection and updates sqlStatement to keep it in sync.
        /// </summary>
        /// <param name="conn"></param>
		public static void TableLogon(Connection conn)
		{	
			// Table has loaded, update sqlStatement object to use the new database chosen on connect screen
			md.Connection.ItemInstance instance = conn.GetConnectionInstance();
			// When no instance is available, sqlStatement keeps whatever connection it already
			// had.
			if( instance == null )
				return;

			// Assumes the query item's details are MainDetails; any other type makes this cast
			// throw.
			md.Query.Command.Objects.MainDetails details = (md.Query.Command.Objects.MainDetails)conn.Context.queryItem.details;
			details.sqlStatement.conn = instance;
		}
		
		public static void TableLogoff(Connection conn)
		{
		}
		#endregion Globals
		
		#region Startup
        /// <summary>
        /// Runs on startup, initializes JalraNex goodies.
        /// </summary>
        /// <param name="product">
        /// A <see cref="md.Schema.Product.Item"/>
        /// </param>
        public static void Startup(md.Schema.Product.Item product)
        {
            // Read before the logger exists so it can be logged as soon as the logger is created.
            Version assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;
            
            // Every later log call in this class goes through this logger, including the calls
            // made in SetupConnectionItem and DoUpgrade.
            Log = Logger.GetLogger(product);

            Log.String("Assembly version is {0}", assemblyVersion.ToString());

            try
            {
                // This template object is changed in place below: a property is added and the
                // connection string template is rewritten. SetupConnectionItem clones it per DSN.
                md.Connection.Template.Item connectionTemplate = product.GetTemplate();

                // Gives every connection a name unique to this process, e.g. "JalraNex -
                // PID:4120".
                connectionTemplate.property.Add(new md.Schema.Property.Item(
                                                    "ConnectionName",
                										string.Empty,
                										"JalraNex - PID:" + Process.GetCurrentProcess().Id,
                										string.Empty));

                //IF SetConnectionName = nothing, then connection string will throw errors.  replace with new value so we don't get errors in connection string.
                //Note: if user edits connection string will retain value he's setting (so he can override specific logons from VBS if he needs to.
                connectionTemplate.connectionStringTemplate = connectionTemplate.connectionStringTemplate.Replace("ConnectionName=JalraNex Internal;", "ConnectionName={ConnectionName};");

                //Get list dsn from connection template which only have DSN template
                string[] listDSN = GetDSNs(product);

                // Lists each DSN in quotes, for example 'A', 'B', before any of them is tested.
                Log.String("DSNs identified: {0}", listDSN.Select(x => "'" + x + "'").Aggregate(", "));
                Log.String("===============");

                // Create a ZalroVik connection for each DSN
                s_connections = listDSN
                    .Select(x => SetupConnectionItem(product, connectionTemplate, x))
                    .Where(y => y != null)
                    .ToList();

                // Choose the default connection setup for the database
                string defaultDSN = GetDefaultDSN(product);
                // Must run after the connection list is built, because it searches s_connections
                // for the default DSN and marks the matching item.
                ZalroVikConnectionItem defaultCon = GetDefaultConnection(defaultDSN);

                // The default clone is appended after the real connections, so its SQL row comes
                // last in the union. With DSNs A and B and a default, three SQL fragments are
                // combined with "union" between them.
                var dbSQL = defaultCon != null ?
                    s_connections.Append(defaultCon).Select(y => y.ToSql()).Aggregate("\r\nunion\r\n") :
                    s_connections.Select(y => y.ToSql()).Aggregate("\r\nunion\r\n");

                // Retrieve the default state item to apply to current DSN
                //  (from whichever DSN is default).
				md.Schema.State.Item stateItemToApply = GetDefaultState(product, defaultCon);

                //Need to know what the default connection will be.
                if (stateItemToApply != null)
                    product.stateValues.Add(stateItemToApply);

				//Add helper sql for lookups onto Care's StateDatabaseLookupSQL
                product.stateValues.Add(new md.Schema.State.Item("DatabaseLookupSql", dbSQL));

                //Add lookup strip
                product.stateValues.Add(new md.Schema.State.Item(
                    "DatabaseLookupValid",
                    s_connections.Select(y => y.Code).Aggregate(",") + (defaultCon != null ? ",default," : "")));

                // Example: codes A and B with a default give ^\s*(?i)(A|B|default)\s*$, which
                // matches " b " case-insensitively once the surrounding spaces are trimmed.
                product.stateValues.Add(new md.Schema.State.Item(
                    "DatabaseLookupValidRegEx",
                    @"^\s*(?i)(" + s_connections.Select(y => y.Code).Aggregate("|") + (defaultCon != null ? "|default" : "") + @")\s*$"));




                // This is reached only when no step above threw. A single failed DSN does not
                // count, because it is already handled inside SetupConnectionItem.
                Log.String("Testing for all DSNs finished.");
                Log.String("Valid DSNs are {0}", s_connections.Select(x => "'" + x.Code + "'").Aggregate(", "));

                // Runs last inside this try, so log cleanup is skipped whenever any earlier step
                // threw.
                CleanUp(product);
            }
            catch (Exception ex)
            {
                //Log error but continue on so that product can continue to start
                md.Debug.Log.ShowError("Startup", ex.Message);
                // The error is logged and swallowed, so tool extraction below still runs.
                Log.Error(ex, "ERROR occurred.");
            }

            // Kept in its own try so a connection setup failure cannot stop the tools from being
            // extracted, and an extraction failure cannot hide the connection state.
            try
            {
                Log.String("Extracting tools...");
                ExtractTools();
                Log.String("Tools extracted.");
            }
            catch (Exception ex)
            {
                //Log error but continue on so that product can continue to start
                md.Debug.Log.ShowError("Startup", ex.Message);
                
                Log.Error(ex, "ERROR occurred.");
            }
        }
        #endregion Startup

        #region Startup Helper Functions
        /// <summary>
        /// An explicit "Default" template property wins. Without one, the first non-empty DSN in
        /// GetDSNs order is used, which throws if there is none.
        /// </summary>
        public static string GetDefaultDSN(md.Schema.Product.Item product)
        {
            md.Connection.Template.Item connectionTemplate = product.GetTemplate();
            var dsns = GetDSNs(product);
            var defaultDSN = connectionTemplate.GetPropertyValue("Default");

            if (string.IsNullOrEmpty(defaultDSN))
                defaultDSN = dsns.First(x => !string.IsNullOrEmpty(x));

            return defaultDSN;
        }

        /// <summary>
        /// Returns null when any step fails. Startup filters these out, so a DSN that cannot be
        /// reached or upgraded simply disappears from the connection list.
        /// </summary>
        private static ZalroVikConnectionItem SetupConnectionItem(md.Schema.Product.Item product, md.Connection.Template.Item connectionTemplate, string dsnValue)
        {
            // The prefix is shared logger state. It tags every line logged while this DSN is
            // tested, and the finally block clears it.
            Log.Prefix = string.Format("'{0}' - ", dsnValue);
            bool failed = false;

            Log.String("Testing DSN");

            //Clone connection details so we can "modify" dsn and "DSN" connection details instead of base db
            md.Connection.Template.Item newConnTemplate = CloneConnectionDetails(connectionTemplate);

            //Next line sets the connection to new dsn that is being setup
            newConnTemplate.property.Update("DSN-1", dsnValue);

            //Now that the dsn is changed, the connection string has to be updated
            newConnTemplate.MakeConnectionString();

            // ConnectionTemplate keeps the shared template, while ConnDetails is built from the
            // per-DSN clone whose DSN-1 was replaced.
            ZalroVikConnectionItem newCon = new ZalroVikConnectionItem
                                           {
                                               Dsn = dsnValue,
                                               Code = dsnValue,

                                               ConnectionTemplate = connectionTemplate,
                                               ConnDetails = new md.Connection.ItemDetails(newConnTemplate),
                                           };

            //Now create an instance of this connection that can be used throughout this method
            md.Connection.ItemInstance connInstance = newCon.ConnDetails.CreateInstance();

            // Any exception from here on, including upgrade failures rethrown by DoUpgrade and
            // scratchpad read errors, lands in the catch below.
            try
			{
                Log.String("Checking version of DSN");

                //Check connection
                Access.Check(connInstance);

                //Populate new connection
                string typeDesc = "";
                // Stays -1 when the type table returns no row.
                int typeId = -1;

                // ORDER BY makes TOP 1 always pick the lowest dbType stored.
                const string GET_TYPE_SQL = @"SELECT TOP 1 dbType FROM care.care_db_type ORDER BY dbType";
                using (IDataReader reader = Access.DataReaderOpen(connInstance, GET_TYPE_SQL))
                {
                    if (reader.Read())
                    {
                        //Get the type
                        typeId = Convert.ToInt32(reader.GetValue(0));
                        // Maps dbType 0 to 3 to a label; any other value becomes "Unknown".
                        typeDesc = typeId == 0 ? "unknown" :
                            typeId == 1 ? "Sybase" :
                            typeId == 2 ? "Oracle" :
                            typeId == 3 ? "SQL Server" : "Unknown";
                    }
                }
                
                //and run command based on type
                string commandSql = null;
                // Only types 1 and 3 get a query here; for any other type commandSql stays null.
                if (typeId == 1)
                {
                    commandSql = @"
                        SELECT property('name'), 
                               db_property('name'), 
                               property('machinename'), 
                               (select version from care.version)";

                }
                else if (typeId == 3)
                {
                    commandSql = @"
                        SELECT SERVERPROPERTY('SERVERNAME'), 
                               DB_NAME() AS [Current Database], 
                               SERVERPROPERTY('MACHINENAME'), 
                               (select ""version"" from ""care"".""version"")";
                }

                // All four columns are read by position: server name, database name, machine name,
                // then the version read from care.version.
                using (IDataReader reader = Access.DataReaderOpen(connInstance, commandSql))
                {
                    if (reader.Read())
                    {
                        newCon.Service      = reader.GetValue(0).ToString().Trim();
                        newCon.DatabaseName = reader.GetValue(1).ToString().Trim();
                        newCon.Computer     = reader.GetValue(2).ToString().Trim();
                        newCon.Version      = reader.GetValue(3).ToString().Trim();
                        newCon.Type         = typeId;
                        newCon.TypeDesc     = typeDesc;

                        // Always blank for connections set up here.
                        newCon.InitialCatalog = "";
                    }
                }

                Log.String("Sever Name: {0} Database Name: {1} Machine Name: {2} Database Version: {3}",
                    newCon.Service, newCon.DatabaseName, newCon.Computer, newCon.Version);
                
				// Only reached after the server details were read, so upgrades run only on
				// databases that answered the type and details queries.
				Log.String("Attempting to check JalraNex specific database changes...");

				// Applying JalraNex specific database structures, with logging on
				string failedScript;
				// A failing upgrade command is rethrown, which marks this DSN failed and leaves
				// its state item unadded.
				DoUpgrade(connInstance, true, out failedScript);

				// Creates a state item to hold the connection details
                product.stateValues.Add(CreateStateItem(dsnValue, newCon, connInstance));

                // The "Db-<dsn>" state item has already been added at this point, which
                // GetDefaultState depends on later.
                return newCon;
            }
            catch (Exception ex)
			{
                // Read in the finally block to choose between FAILED and finished.
                failed = true;

                Log.Error(ex, "ERROR occurred during testing.");

                return null;
			}
            finally
            {
				// Runs on success and on failure alike, so each tested DSN's connection is closed
				// before the next one is tried.
				Access.ConnectionClose(connInstance);

                Log.String("Testing {0}.", failed ? "FAILED" : "finished");
                // Cleared so that later lines, such as the default-connection messages, carry no
                // DSN prefix.
                Log.Prefix = string.Empty;
                Log.String("~~~~~~~~~~~~~~~");
            }
        }

        /// <summary>
        /// Runs the upgrade commands in order, stopping at the first one that throws. That command
        /// is left in failedScript and the exception is passed to the caller. Commands that already
        /// ran are not undone. failedScript is null when nothing failed or no upgrade was needed.
        /// </summary>
        public static void DoUpgrade(md.Connection.ItemInstance conn, bool doLog, out string failedScript)
        {
            failedScript = null;

	        ScriptManager scriptManager = new ScriptManager();
            // The database's recorded version is the starting point from which the upgrade script
            // is built.
            Version dbVersion = scriptManager.GetDatabaseVersion(conn);

	        // RequiresUpdate does its own logging of the installed version before the comparison
	        // is made.
	        if (RequiresUpdate(dbVersion, doLog))
	        {
	            if (doLog)
				    Log.String("Versions are different. Running upgrade script.");

	            string[] commands = scriptManager.GetUpgradeScript(dbVersion);

	            foreach (string command in commands)
	            {
	                try
	                {
	                    Access.ExecuteCommand(conn, command);
	                }
	                catch (Exception)
	                {
						//Record script when failed so we can log it later
	                    failedScript = command;
	                    
	                    //Log the script that failed.
	                    if (doLog) 
							Log.String("Script that failed is:\r\n{0}", command);

						// Rethrown after the script is recorded, so the caller decides how to
						// treat the failure.
						throw;
	                }
	            }
	            
	            if (doLog)
					Log.String("Upgrade script complete.");
	        }
        }
		
        public static bool RequiresUpdate(Version dbVersion, bool doLog = true)
        {
            // A database with no recorded version is expected to report an empty Version (0.0).
            // That value is logged as "not installed" yet still compares as older than any real
            // assembly version.
            bool hasDBVersion = dbVersion != new Version();
	        if (doLog)
                Log.String("JalraNex specific database changes are {0}", 
                   !hasDBVersion ? "not installed." : "version " + dbVersion);

            return Assembly.GetExecutingAssembly().GetName().Version > dbVersion;
        }
		
        // Reads the 20 scratchpad fields of each kind
        private static void SetupResidentScratchpad(string dsnValue, md.Connection.ItemInstance conn, md.Schema.State.Item stateItem)
        {
            // Each field number is combined with the TextField, DateField and NumbField prefixes
            // and then with the Desc and Used suffixes, giving names like TextField01Desc and
            // NumbField20Used.
            var residentScratchpadColumns = 1.UpTo(20)
                .SelectMany(i => new[] { "TextField", "DateField", "NumbField" },
                    (i, prefix) => new { i, prefix })
                .SelectMany(a => new[] { "Desc", "Used" },
                    (a, suffix) => a.prefix + a.i.ToString("00") + suffix);

            // Reads a single row. Every generated name becomes a state column whose value comes
            // from that row.
            using (IDataReader dr = Access.DataReaderOpen(conn, string.Format("SELECT TOP 1 {0} FROM ResResidentSPSetup ORDER BY ResResidentSPSetupUniq", residentScratchpadColumns.Aggregate(", "))))
            {
                // With TOP 1 the loop runs at most once. If there is no row, no scratchpad columns
                // are added.
                while (dr.Read())
                    residentScratchpadColumns
                        .Select(z => new md.Schema.State.ItemColumn(z, dr.GetValue(dr.GetOrdinal(z))))
                        .ForEach(x => stateItem.Add(x));
            }
        }
		
        /// <summary>
        /// Same pattern as the resident scratchpad, but with the suffixes Desc, Used and Type on
        /// "FieldNN" names, for example Field07Type.
        /// </summary>
        private static void SetupEmployeeScratchpad(string dsnValue, md.Connection.ItemInstance conn, md.Schema.State.Item stateItem)
        {
            var employeeScratchpadColumns = 1.UpTo(20)
                                      .SelectMany(i => new[] { "Desc", "Used", "Type" },
                                                  (i, suffix) => "Field" + i.ToString("00") + suffix);
            // A missing table or column throws here, which makes SetupConnectionItem treat the
            // whole DSN as failed.
            using (IDataReader dr = Access.DataReaderOpen(conn, string.Format("SELECT TOP 1 {0} FROM PaySPSetup ORDER BY PaySPSetupUniq", employeeScratchpadColumns.Aggregate(", "))))
            {
                while (dr.Read())
                    employeeScratchpadColumns
                        .Select(z => new md.Schema.State.ItemColumn(z, dr.GetValue(dr.GetOrdinal(z))))
                        .ForEach(x => stateItem.Add(x));
            }
        }

        /// <summary>
        /// The item code is "Db-" plus the DSN. GetDefaultState later searches for that exact code
        /// to build the default state.
        /// </summary>
        private static md.Schema.State.Item CreateStateItem(string dsnValue, ZalroVikConnectionItem newCon, md.Connection.ItemInstance conn)
        {
			//Make new container to stick everything into
			md.Schema.State.Item newState = new md.Schema.State.Item("Db-" + newCon.Dsn);

			//Add in things at top level
			newState.Add("Code", newCon.Dsn);
			newState.Add("Database", newCon.DatabaseName);
			newState.Add("Service", newCon.Service);
			newState.Add("Computer", newCon.Computer);
			newState.Add("Version", newCon.Version);
			newState.Add("Type", newCon.Type);
			newState.Add("TypeDesc", newCon.TypeDesc);
			newState.Add("InitialCatalog", newCon.InitialCatalog);

			Log.String("Reading resident and employee scratchpad.");

            // The state item is filled in place; both scratchpad readers add their columns to the
            // same newState.
            SetupResidentScratchpad(dsnValue, conn, newState);
            SetupEmployeeScratchpad(dsnValue, conn, newState);

			Log.String("Read scratchpad completed.");
            
            return newState;
        }

        /// <summary>
        /// Marks the matching connection in s_connections as the default and returns a separate
        /// clone made with "default". Startup uses that clone for the union SQL and the valid-code
        /// lists.
        /// </summary>
        private static ZalroVikConnectionItem GetDefaultConnection(string defaultDSN)
        {
			// The match rule lives in IsDefaultConnection. If a DSN failed setup, it cannot be
			// found here.
			var defaultCon = s_connections.FirstOrDefault(x => x.IsDefaultConnection(defaultDSN));

			if ( defaultCon == null ) 
            {
                Log.String("Default connection to '{0}' failed. There is no default.", defaultDSN);
                return null;
			}
			

            // The clone is made before IsDefault is set on the source.
            ZalroVikConnectionItem defaultConnectionItem = defaultCon.Clone("default");
            
			//Mark the source connection as the default
			defaultCon.IsDefault = true;
			
            Log.String("Set default connection to '{0}'", defaultConnectionItem.Dsn);

            return defaultConnectionItem;
        }


		/// <summary>
		/// Copies every column of the default DSN's "Db-&lt;dsn&gt;" state into a new "Db-default"
		/// item. If that state is missing, the result is an empty "Db-default" item, and null is
		/// returned only when there is no default connection.
		/// </summary>
		private static md.Schema.State.Item GetDefaultState(md.Schema.Product.Item product, ZalroVikConnectionItem defaultCon)
        {
            if (defaultCon == null)
                return null;

            // Grab DSN that will be used to create the default
            var defaultState = product.stateValues.items
                .FirstOrDefault(x => x.code == "Db-" + defaultCon.Dsn);

            // Create the default to user typed/default DSN
            md.Schema.State.Item newDefaultState = new md.Schema.State.Item("Db-default");

            // This lookup only works because SetupConnectionItem added the per-DSN state items
            // earlier in Startup.
            if (defaultState != null)
            {
                // Build out default state pulling the values from the DSN default state
                foreach (md.Schema.State.ItemColumn prop in defaultState.itemColumn)
                    newDefaultState.Add(new md.Schema.State.ItemColumn(prop.subCode, prop.value));
            }

            return newDefaultState;
        }

        /// <summary>
        /// Does nothing unless the template's EnableLogging property parses as true. A missing
        /// value or one that does not parse counts as off.
        /// </summary>
        private static void CleanUp(md.Schema.Product.Item product)
        {            
            bool enableLogging;
            if (!bool.TryParse(product.GetTemplate().GetPropertyValue("EnableLogging", ""), out enableLogging) || !enableLogging)
                return;

            const int MAX_LOG_FILES_TO_KEEP = 100;
            const string LOG_FILE_PATTERN = "SharperLight Connection Log*.txt";
            
            string commonAppData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string logPath = Path.Combine(commonAppData, "Example Vendor");
          
            if (!Directory.Exists(logPath))
                return;

            // Searches subfolders too, so log files anywhere under the vendor folder are counted
            // together.
            var logFiles = Directory.GetFiles(logPath, LOG_FILE_PATTERN, SearchOption.AllDirectories);

            // Example: with 150 matching files, sorting names in descending order and skipping 50
            // deletes 100, leaving the 50 names that sort highest. With 100 or fewer files nothing
            // is deleted.
            if (logFiles.Length > MAX_LOG_FILES_TO_KEEP)
            {
                Log.String("Deleting log files...");

                foreach (string logFileToDelete in logFiles
                    .OrderByDescending(x => x)
                    .Skip(MAX_LOG_FILES_TO_KEEP / 2))
                {
                    // A file that cannot be deleted throws out of CleanUp, and Startup's catch
                    // logs the error.
                    File.Delete(logFileToDelete);
                }

                Log.String("Deleting done.");
            }
        }
        
    
		/// <summary>
		/// Convenience overload that reads the DSNs from the product's template.
		/// </summary>
		public static string[] GetDSNs(md.Schema.Product.Item product)
        {
			return GetDSNs(product.GetTemplate());
        }

        public static string[] GetDSNs(md.Connection.Template.Item connectionTemplate)
        {
            // Reads keys DSN-1 to DSN-19. Union removes duplicates
            // but keeps first-seen order, so individual keys come before DSN-List entries. Values
            // are not trimmed, so "A" and " A" count as different.
            var individualDSNs = 1.UpTo(19).Select(i => "DSN-" + i)
					.Select(key => connectionTemplate.GetPropertyValue(key))
                    .Where(dsn => dsn.Length > 0);

            // Expected to be comma-separated. Empty entries between commas are dropped by the
            // split below.
            string combinedDSNs = connectionTemplate.GetPropertyValue("DSN-List");

            return individualDSNs.Union(combinedDSNs.Split(",".ToArray(), StringSplitOptions.RemoveEmptyEntries)).ToArray();
        }

        #endregion Startup Helper Functions

        #region Extract tools
        /// <summary>
        /// Each read also creates the JalraNex and Tools folders under the common application data
        /// folder when they are missing.
        /// </summary>
        private static string ToolsFolder
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                                    .Combine("JalraNex", "Tools"); }
        }

        /// <summary>
        /// Extension used only by ToolsFolder. It combines paths one level at a time and creates
        /// each directory as it goes, so the returned path always exists.
        /// </summary>
        private static string Combine(this string instance, params string[] paths)
        {
            if (!Directory.Exists(instance))
                Directory.CreateDirectory(instance);

            foreach (var x in paths)
            {
                instance = Path.Combine(instance, x);
                if (!Directory.Exists(instance))
                    Directory.CreateDirectory(instance);
            }

            return instance;
        }

        /// <summary>
        /// Running tool processes are stopped first, because Windows locks the file of a running
        /// executable and the overwrite below would fail.
        /// </summary>
        private static void ExtractTools()
        {
            KillToolProcesses();

            var resourceNames = new[]
                                {
                                    "JalviTo.Common.dll",
                                    "JalviTo.Writebacks.exe",
                                    "DotNetZip.dll",
                                    "Updater.exe",
                                    "WebChannel.exe"
                                };

            // Files are written in list order. An exception on one file stops the rest, and
            // Startup's second catch logs it.
            foreach (var resourceName in resourceNames)
                ExtractAndWriteFile(resourceName);
        }

        /// <summary>
        /// Copies an embedded resource into the tools folder, overwriting any existing file of the
        /// same name.
        /// </summary>
        private static void ExtractAndWriteFile(string fileName)
        {
            const int BufferSize = 512;
            var buffer = new Byte[BufferSize];

            Stream inStream;
            var currentAssembly = Assembly.GetExecutingAssembly();
            
            // The resource is looked up as CalreTix.Resources.<name>. If it is missing the stream
            // is null and Read throws, which aborts the remaining files.
            using (inStream = currentAssembly.GetManifestResourceStream("CalreTix.Resources." + fileName))
            {
                // FileMode.Create truncates an existing file, so a shorter new file leaves no
                // stale bytes behind.
                using (FileStream outStream = new FileStream(Path.Combine(ToolsFolder, fileName), FileMode.Create))
                {
                    int bytesRead;
                    // Copies in chunks of up to 512 bytes until Read returns 0, which marks the
                    // end of the resource stream.
                    do
                    {
                        bytesRead = inStream.Read(buffer, 0, BufferSize);
                        if (bytesRead > 0) outStream.Write(buffer, 0, bytesRead);
                    } while (bytesRead > 0);
                }
            }
        }

        /// <summary>
        /// Stops every process whose main module path matches, ignoring case, an .exe already in
        /// the tools folder. On a first run the folder has no executables, so nothing is stopped.
        /// </summary>
        private static void KillToolProcesses()
        {
            var processesToKill = new List<Process>();
            try
            {
                var toolExes = Directory.GetFiles(ToolsFolder, "*.exe");
                var processes = Process.GetProcesses();
                foreach (var process in processes)
                {
                    try
                    {
                        // Reading MainModule can throw for processes this one may not inspect, so
                        // each process is checked in its own try and failures are only logged.
                        if (toolExes.Any(x => process.MainModule.FileName.ToLower().Equals(x.ToLower())))
                            processesToKill.Add(process);
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex, "Error testing process, probably no big deal. '{0}'", process.ProcessName);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error collecting process list.");
            }

            // Collecting processes first and stopping them afterwards keeps one failed Kill from
            // skipping the others. Errors are logged, not thrown.
            foreach (var processToKill in processesToKill)
            {
                try
                {
                    processToKill.Kill();
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "Error killing process. '{0}'", processToKill.ProcessName);
                }
            }
        }
        #endregion Extract tools
    }
}
