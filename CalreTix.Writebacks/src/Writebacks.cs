/*
 * Handles writeback pre- and post-processing: pre-processing builds an object from the context and
 * validates it, and post-processing builds the same kind of object and saves or inserts it.
 * Generic table writebacks find a class whose name matches the SQL table name and wrap it in
 * Table<T> or a subclass of that. The named entry points pass a factory to shared helpers instead.
 * Errors go to the context's status list with row and column indexes. LookupChecker maps
 * descriptions to lookup codes through a shared cache that is filled from the lookup tables on
 * first use.
 */
using System;
using System.Collections.Generic;
using System.Linq; 
using md.Types.Writeback;
using CalreTix.Exceptions;
using md.Schema.Process;
using System.Reflection;
using System.Linq.Expressions;
using System.Data;
using System.ComponentModel;

namespace CalreTix.Writebacks
{
    public static class Writebacks
    {
        public static void OnTableWritebackPreProcess(Context context)
        {
            Connection conn = new Connection(context);
            Main.TableLogon(conn);
            ITable table = MakeTableObject(conn);
            table.ValidateAll(conn);
        }

        /// <summary>
        /// Logoff runs before the table object is built and saved, the reverse of the pre-process
        /// order.
        /// </summary>
        public static void OnTableWritebackPostProcess(Context context)
        {
            Connection conn = new Connection(context);
            Main.TableLogoff(conn);
            ITable table = MakeTableObject(conn);
            table.Save(conn, true);
        }

        /// <summary>
        /// Resolves the writeback's SQL table to a type in this assembly, checks its version, and
        /// returns an ITable constructed with the connection.
        /// </summary>
        public static ITable MakeTableObject(Connection conn)
        {
            string sqlTableName = ((md.Query.Command.Objects.MainDetails)conn.Context.queryItem.details).table.sql.name;
            // The name is lowercased before "care." is removed, so the prefix is stripped in any
            // case. For example, "Care.PlnClientNote" becomes "plnclientnote".
            sqlTableName = sqlTableName.ToLower().Replace("care.", string.Empty).Trim();
            var allTypes = Assembly.GetExecutingAssembly().GetTypes().OrderBy(x => x.Name).ToList();
            // Matching uses only the simple type name, ignoring namespace and case, and the first
            // type in the name-sorted list wins.
            Type type = allTypes.FirstOrDefault(x => x.Name.Trim().ToLower().Equals(sqlTableName));
            if (type == null) throw new InvalidOperationException(string.Format("Missing SQL Table Name for writeback or type not found for table name {0}.", sqlTableName));
            string versionError = VersionCheck.CheckVersion(conn, type);
            if (!string.IsNullOrEmpty(versionError)) throw new VersionException(versionError);
            // A class that derives directly from Table<type> takes precedence. Otherwise the
            // generic Table<type> itself is created. Both need a constructor that takes a
            // Connection.
            Type implementorType = allTypes.FirstOrDefault(x => x.BaseType == typeof(Table<>).MakeGenericType(type));
            if (implementorType != null) return (ITable)Activator.CreateInstance(implementorType, conn);
            var genType = typeof(Table<>).MakeGenericType(type);
            return (ITable)Activator.CreateInstance(genType, conn);
        }

        public static void ResWorkfileWritebackPreProcess(Context context)
        {
            CommonPreProcess(context, (x, y) => CalreTix.Writebacks.Res.ResWorkfile.Create(x, y));
        }

        public static void ResWorkfileWritebackPostProcess(Context context)
        {
            CommonPostProcess(context, (x, y) => CalreTix.Writebacks.Res.ResWorkfile.Create(x, y));
        }

        public static void PayCurrentPayWritebackPreProcess(Context context)
        {
            CommonPreProcess(context, (x, y) => new CalreTix.Writebacks.PayCurrentPay.PayCurrentHeaderWrapper(y));
        }

        public static void PayCurrentPayWritebackPostProcess(Context context)
        {
            CommonPostProcess(context, (x, y) => new CalreTix.Writebacks.PayCurrentPay.PayCurrentHeaderWrapper(y));
        }

        public static void PayCurrentPay_v2WritebackPreProcess(Context context)
        {
            CommonPreProcess(context, (x, y) => new CalreTix.Writebacks.PayCurrentPay.PayCurrentHeaderWrapper_v2(y));
        }

        public static void PayCurrentPay_v2WritebackPostProcess(Context context)
        {
            CommonPostProcess(context, (x, y) => new CalreTix.Writebacks.PayCurrentPay.PayCurrentHeaderWrapper_v2(y));
        }

        public static void PayCurrentPayDeleteWritebackPreProcess(Context context)
        {
            CommonPreProcess(context, (x, y) => new CalreTix.Writebacks.PayCurrentPay.PayCurrentHeaderDeleteWrapper(y));
        }

        public static void PayCurrentPayDeleteWritebackPostProcess(Context context)
        {
            CommonPostProcess(context, (x, y) => new CalreTix.Writebacks.PayCurrentPay.PayCurrentHeaderDeleteWrapper(y));
        }

        /// <summary>
        /// Each call gets a fresh DataChecker cache, so nothing cached carries over between
        /// writebacks.
        /// </summary>
        private static void CommonPreProcess(Context context, Func<List<DataRecordItem>, Connection, BusinessObjectBase> createObj)
        {
            Connection conn = new Connection(context);    
            var records = context.writebackDataList.records;
            var obj = createObj(records, conn);
            var dataCheckerCache = new Dictionary<PropertyInfo, DataChecker>();
            obj.Validate(conn, dataCheckerCache);
        }

        /// <summary>
        /// The insert runs in one transaction. recordsAffected is set only after Commit succeeds.
        /// On any exception the transaction is rolled back, the message is recorded at row 0,
        /// column 0, recordsAffected is reset to 0, and the exception is rethrown.
        /// </summary>
        private static void CommonPostProcess(Context context, Func<List<DataRecordItem>, Connection, BusinessObjectBase> createObj)
        {
            Connection conn = new Connection(context);    
            var records = context.writebackDataList.records;
            var obj = createObj(records, conn);
            try
            {
                conn.BeginTransaction();
                var numRecordsAffected = obj.Insert(conn);
                conn.Commit();
                context.writebackStatusList.recordsAffected = numRecordsAffected;
            }
            catch (Exception e)
            {
                conn.Rollback();
                AddError(conn, e.Message, 0, 0);
                context.writebackStatusList.recordsAffected = 0;
                throw;
            }
        }

        /// <summary>
        /// Replaces the "&lt;pname&gt;" placeholder with the property's friendly name. The row
        /// comes from the instance's RecordIndex and the column from the property expression.
        /// </summary>
        internal static void AddError<T>(Connection conn, BasicBase instance, Expression<Func<T>> property, string errorMessage)
        {
            AddError(conn, errorMessage.Replace("<pname>", instance.GetFriendlyName(conn, property)), instance.RecordIndex, instance.GetIndex(property));
        }

        internal static void AddError(Connection conn, string errorMessage, int rowIndex, int colIndex)
        {
            var statusItem = new StatusItem();
            statusItem.category = StatusItem.Category.ERROR; 
            statusItem.colIndex = colIndex;
            statusItem.description = errorMessage;
            statusItem.rowIndex = rowIndex;
            conn.Context.writebackStatusList.Add(statusItem);
        }


    }

    /// <summary>
    /// Converts user-entered lookup descriptions, or codes when allowed, into stored values for one
    /// table and column. Any failed match is recorded as an error on the owning record.
    /// </summary>
    public class LookupChecker
    {
        /// <summary>
        /// Shared by every instance and thread. Reads and additions lock on the list itself, but
        /// the database query in Fetch runs outside the lock.
        /// </summary>
        private static List<Lookup> s_enums = new List<Lookup>();

        public BasicBase Object { get; private set; }
        public string ColumnName { get; private set; }
        public string TableName { get; private set; }

        private Connection Connection { get; set; }
        private bool IsChar { get; set; }
        private bool IsStr { get; set; }

        public LookupChecker(BasicBase obj, Connection conn, string columnName, string tableName = null, bool isChar = false, bool isStr = false)
        {
            Object = obj;
            ColumnName = columnName;
            Connection = conn;
            // TableName and ColumnName must be set before Values is read here, because Values
            // searches the cache by them. A pair with no cached entry triggers a query.
            TableName = tableName ?? obj.GetType().GetTableName();
            IsChar = isChar;
            IsStr = isStr;
            if (s_enums.Count <= 0 || Values.Length == 0)
                Fetch();
        }

        public LookupValue[] Values
        {
            get
            {
                // Compares table and column names trimmed and case-insensitively. If the pair is
                // not cached, an empty array is returned rather than null.
                lock (s_enums) return (s_enums.FirstOrDefault(x => x.TableName.Trim().ToLower().Equals(TableName.Trim().ToLower()) && x.ColumnName.Trim().ToLower().Equals(ColumnName.Trim().ToLower())) ?? new Lookup { Values = new LookupValue[0]}).Values;
            }
        }

        private void Fetch()
        {
            // The char query serves both char and string lookups; only the conversion in the cache
            // entry differs.
            var rows = (IsChar) || (IsStr)
                   ? Connection.ExecuteReader(@"SELECT LookupColumnValueChar.CharValue, LookupColumnValueChar.Description, LookupColumnValueChar.SortOrder
                            FROM LookupName 
                            KEY JOIN LookupColumn 
                            KEY JOIN LookupColumnValueChar 
                            WHERE TableName = ?
                            AND ColumnName = ?", x => x.AddParam("@TableName", TableName).AddParam("@ColumnName", ColumnName))
                    : Connection.ExecuteReader(@"SELECT LookupColumnValueInt.IntValue, LookupColumnValueInt.Description, LookupColumnValueInt.SortOrder
                           FROM LookupName 
                           KEY JOIN LookupColumn 
                           KEY JOIN LookupColumnValueInt 
                           WHERE TableName = ?
                           AND ColumnName = ?", x => x.AddParam("@TableName", TableName).AddParam("@ColumnName", ColumnName));
            // An empty result adds nothing to the cache, so every later checker for the same pair
            // queries again.
            if (rows.Length == 0)
                return;
            // IsChar takes precedence over IsStr. A char entry keeps only the first character of
            // CharValue, so "M" becomes 'M'. Without either flag, values are read as int. If two
            // checkers fetch the same pair at once, both entries are added and Values reads the
            // earlier one.
            lock (s_enums) s_enums.Add(new Lookup { TableName = TableName, ColumnName = ColumnName, Values = !IsChar ? !IsStr ? (LookupValue[])rows.Select(x => new LookupValuesInt { Value = (int)x[0], Description = (string)x[1], SortOrder = (int)x[2] }).ToArray() : rows.Select(x => new LookupValuesStr { Value = (string)x[0], Description = (string)x[1], SortOrder = (int)x[2] }).ToArray() : rows.Select(x => new LookupValuesChar { Value = ((string)x[0])[0], Description = (string)x[1], SortOrder = (int)x[2] }).ToArray() });
        }

        /// <summary>
        /// The cast to int? only holds for int lookups; a char or string match would fail it. The
        /// property name comes from the getter expression.
        /// </summary>
        public int? Check(string value, Expression<Func<object>> getter, bool allowCodeValues = false)
        {
            return (int?)Check(value, getter.GetName(), allowCodeValues);
        }
        
        /// <summary>
        /// A null value returns null with no error. An empty lookup throws. Otherwise the value is
        /// matched against descriptions and, when allowCodeValues is true, against codes too. With
        /// values 1 "Low" and 2 "High", "high" returns 2; "2" returns 2 only with allowCodeValues;
        /// "Medium" records an error and returns null.
        /// </summary>
        public object Check(string value, string propertyName = null, bool allowCodeValues = false)
        {
            propertyName = propertyName ?? ColumnName;
            if (value == null)
                return null;
            if (Values.Length == 0)
                throw new InvalidOperationException(string.Format("No values found for {0}.{1}", TableName, ColumnName));
            var match = Values.FirstOrDefault(x => EqualsIgnoreCase(x.Description, value) ||
                                                    allowCodeValues && EqualsIgnoreCase(x.GetValueAsString(), value));
            if (match != null) return IsChar ? (object)((LookupValuesChar)match).Value : (IsStr ? ((LookupValuesStr)match).Value : (object)((LookupValuesInt)match).Value);
            // The error is placed at the record's row and the column of propertyName, which
            // defaults to ColumnName.
            Writebacks.AddError(Connection, GetError(allowCodeValues), Object.RecordIndex, Object.GetIndex(propertyName));
            return null;
        }

        /// <summary>
        /// Lists codes first when they are allowed, then descriptions, each group ordered by
        /// SortOrder. Union drops repeats, so a code equal to a description appears once. The last
        /// option is joined with " or " instead of the separator.
        /// </summary>
        private string GetError(bool allowCodeValues = false)
        {
            var s = "Can only be one of these options: ";
            IEnumerable<string> strings = new List<string>();
            if (allowCodeValues) strings = strings.Union(Values.OrderBy(x => x.SortOrder).Select(x => x.GetValueAsString()));
            strings = strings.Union(Values.OrderBy(x => x.SortOrder).Select(x => x.Description));
            return s + EnumerableExtensions.Aggregate(strings.Take(strings.Count() - 1), ", ") + " or " + strings.Last();
        }

        /// <summary>
        /// Both sides have non-breaking spaces replaced before trimming and lowercasing, so "High"
        /// followed by U+00A0 matches "high".
        /// </summary>
        private static bool EqualsIgnoreCase(string value1, string value2)
        {
            return string.Equals(TrimLower(ReplaceNonBreakingSpaces(value1)), TrimLower(ReplaceNonBreakingSpaces(value2)));
        }

        private static string TrimLower(string value)
        {
            return value.Trim().ToLower();
        }

        private static string ReplaceNonBreakingSpaces(string value)
        {
            return value.Replace('\xA0', ' ');
        }
    }

    /// <summary>
    /// One cached set of lookup values for a table and column pair.
    /// </summary>
    public class Lookup
    {
        public string TableName { get; set; }
        public string ColumnName { get; set; }
        public LookupValue[] Values { get; set; }
    }

    public class LookupValuesInt : LookupValue
    {
        public int Value { get; set; }

        public override string GetValueAsString()
        {
            return Value.ToString();
        }
    }

    public class LookupValuesChar : LookupValue
    {
        public char Value { get; set; }

        public override string GetValueAsString()
        {
            return Value.ToString();
        }
    }

    public class LookupValuesStr : LookupValue
    {
        public string Value { get; set; }

        public override string GetValueAsString()
        {
            return Value;
        }
    }

    /// <summary>
    /// SortOrder sets the order of options in error messages. GetValueAsString gives the code text
    /// used both for matching and for listing options.
    /// </summary>
    public abstract class LookupValue
    {
        public string Description { get; set; }
        public int SortOrder { get; set; }

        public abstract string GetValueAsString();
    }
}
