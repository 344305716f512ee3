/*
 * Binds a reflected property to one record instance and routes its reads and writes through
 * optional per-property conventions. If present, an <Name>Index field gives the source position,
 * m_source<Name> keeps the raw value, Set<Name> takes over assignment and Convert<Name> takes over
 * reading. A DbEnum attribute maps a written value through a lookup first. The same Convert<Name>
 * method decides the DbType, and FK attributes turn the parameter and column into a subselect and
 * a placeholder token.
 */
using System;
using md.Types.Writeback;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace CalreTix.Writebacks
{
    public class Property
    {
        /// <summary>
        /// Object and Info must both be set before any other member is used.
        /// </summary>
        public BasicBase Object { get; set; }
        public PropertyInfo Info { get; set; }

        public FromAttribute From
        {
            get
            {
                // An explicit From attribute wins over an index field.
                var attrib = Info.GetAttribute<FromAttribute>();
                if (attrib != null) return attrib;

                // For property Account this looks for a public field named exactly "AccountIndex".
                var indexField = Object.GetType().GetFields().FirstOrDefault(x => string.Equals(x.Name, Info.Name + "Index"));
                if (indexField != null)
                {
                    object index = indexField.GetValue(Object);
                    // A negative or non-int index means no source position, so null is returned.
                    if (index != null && index is int && (int)index >= 0) return new FromAttribute((int)index);
                }

                return null;
            }
        }

        public ParamAttribute Param
        {
            get { return Info.GetAttribute<ParamAttribute>(); }
        }

        public void SetValue(object value, Connection conn)
        {
            // Keeps the raw incoming value before any enum conversion below.
            var sourceField = Object.GetType().GetField("m_source" + Info.Name, BindingFlags.Public | BindingFlags.Instance);
            if (sourceField != null) sourceField.SetValue(Object, value);

            var dbEnum = Info.GetAttribute<DbEnumAttribute>();
            // A NotInDb value has no lookup rows, so the number given is kept as it is.
            if (dbEnum != null && dbEnum.CheckType == DbEnumCheckType.NotInDb)
                value = value == null ? null : (object)Convert.ToInt32(value);
            else if (dbEnum != null)
            {
                // The value is cast to string, so a non-null non-string throws here. When the
                // lookup gives null, the attribute's char, string or numeric default is used
                // instead.
                value = new LookupChecker(Object, conn, Info.Name, null, dbEnum.IsChar, dbEnum.IsStr).Check((string)value, (string)null, false)
                    ?? (dbEnum.IsChar ? (object)dbEnum.DefaultCharValue : dbEnum.IsStr ? dbEnum.DefaultStrValue : dbEnum.DefaultValue);

                // Char and string enums are coerced to their type, and numeric results are left as
                // returned.
                value = value == null ? null : dbEnum.IsChar ? Convert.ToChar(value) : dbEnum.IsStr ? Convert.ToString(value) : value;
            }

            // A Set<Name> method must accept the value and the connection. GetMethod throws if
            // that name is overloaded.
            var setter = Object.GetType().GetMethod("Set" + Info.Name);
            if (setter != null) setter.Invoke(Object, new object[] { value, conn });
            else Info.SetValue(Object, value, null);
        }

        public object GetValue()
        {
            // Invoked with no arguments, so Convert<Name> must be parameterless.
            var convert = Object.GetType().GetMethod("Convert" + Info.Name);
            if (convert != null) return convert.Invoke(Object, null);

            return Info.GetValue(Object, null);
        }

        public DbType DatabaseType
        {
            get
            {
                // Uses the converter's return type, so the DbType matches what GetValue returns.
                var convert = Object.GetType().GetMethod("Convert" + Info.Name);
                var t = convert == null ? Info.PropertyType : convert.ReturnType;

                // Nullable forms map like their base types, and char maps to String. Any other
                // type, such as double or an enum, falls through to Object.
                return (t == typeof(int) ? DbType.Int32 : t == typeof(int?) ? DbType.Int32
                    : t == typeof(string) ? DbType.String
                        : t == typeof(DateTime) ? DbType.DateTime : t == typeof(DateTime?) ? DbType.DateTime
                            : t == typeof(TimeSpan) ? DbType.Time : t == typeof(TimeSpan?) ? DbType.Time
                                : t == typeof(char) ? DbType.String : t == typeof(char?) ? DbType.String
                                    : t == typeof(bool) ? DbType.Boolean : t == typeof(bool?) ? DbType.Boolean
                                        : t == typeof(decimal) ? DbType.Decimal : t == typeof(decimal?) ? DbType.Decimal
                                            : t == typeof(long) ? DbType.Int64 : t == typeof(long?) ? DbType.Int64
                                                : t == typeof(short) ? DbType.Int16 : t == typeof(short?) ? DbType.Int16
                                                    : DbType.Object);
            }
        }

        public string ParamName(bool multiTable)
        {
            // For property Account on an object whose table name is Cases, this gives
            // "@Cases_Account" when multiTable is true and "@Account" otherwise.
            return string.Format(multiTable ? "@{1}_{0}" : "@{0}", Info.Name, Object.GetType().GetTableName());
        }

        public string DbValueStr(bool multiTable)
        {
            var attrib = Info.GetAttribute<FKAttribute>();
            if (attrib == null) return ParamName(multiTable);

            // Without a type on the FK attribute, the literal token "<tablename>" stands in the
            // SQL.
            string tableName = attrib.Type == null ? "<tablename>" : attrib.Type.GetTableName();
            var prop = attrib.Type == null ? null : UniqAttribute.GetUniqProp(attrib.Type);
            string propName = prop == null ? $"<{Info.Name}>" : prop.Name;
            
            // Example: "(SELECT TOP 1 <CustomerUniq> FROM Customer WHERE Code = @Account)". The
            // angle-bracket tokens are left unresolved here.
            return $"(SELECT TOP 1 <{tableName}Uniq> FROM {tableName} WHERE {propName} = {ParamName(multiTable)})";
        }

        public string DbColName
        {
            get
            {
                var attrib = Info.GetAttribute<FKAttribute>();
                // An FK column is named by the same "<TableUniq>" token that DbValueStr selects.
                if (attrib == null) return Info.Name;

                string tableName = attrib.Type == null ? "<tablename>" : attrib.Type.GetTableName();
                return $"<{tableName}Uniq>";
            }
        }
    }
}
