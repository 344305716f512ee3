/*
 * Gathers the extension helpers the row classes depend on: attribute lookup on properties, reading
 * a property name from a lambda, and ordinal string comparison. It also builds ADO.NET parameters,
 * derives table and procedure names from a type, and forwards errors to Writebacks.AddError.
 * GetName and AddError take the same Expression<Func<T>> getters that BasicBase passes around, so
 * properties are named by lambda rather than by string.
 */
using md.Query.Command.Objects;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace CalreTix.Writebacks
{
    public static class Extensions
    {
        public static T GetAttribute<T>(this PropertyInfo instance) where T : System.Attribute
        {
            // Only attributes declared directly on the property count, because inherit is false;
            // returns null when there are none.
            return (T) instance.GetCustomAttributes(typeof(T), false).FirstOrDefault();
        }

        public static bool HasAttribute<T>(this PropertyInfo instance) where T : System.Attribute
        {
            return instance.GetAttribute<T>() != null;
        }

        public static string GetName<T>(this Expression<Func<T>> property)
        {
            return property.GetMemberExpression().Member.Name;
        }

        private static MemberExpression GetMemberExpression(this LambdaExpression expression)
        {
            // A value-type property read through Expression<Func<object>> is wrapped in a Convert
            // node, which is removed here. If the remaining body is not a member access, the cast
            // throws InvalidCastException.
            Expression candidateExpression = expression.Body.NodeType == ExpressionType.Convert
                                                 ? ((UnaryExpression)expression.Body).Operand
                                                 : expression.Body;

            return (MemberExpression)candidateExpression;
        }

        public static string ToShortTimeString(this TimeSpan instance)
        {
            // Uses the Hours component rather than total hours, so 1 day, 2 hours and 5 minutes
            // gives "02:05".
            return string.Format("{0:D2}:{1:D2}", instance.Hours, instance.Minutes);
        }

        public static bool EqualsIgnoreCase(this String instance, String other)
        {
            return instance.EqualTo(other, true);
        }

        public static bool EqualTo(this String instance, String other, bool ignoreCase)
        {
            // string.Equals is static, so either side may be null and two nulls count as equal;
            // the comparison is ordinal.
            return string.Equals(instance, other, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
        }

        public static string GetStandardProcName<T>() where T : BasicBase
        {
            // Built from the class name as it stands: AstTypeDesc gives "_AstTypeDescInsert_WB",
            // and the _v2 layout keeps its suffix.
            return "_" + typeof(T).Name + "Insert_WB";
        }

        public static string GetStandardProcName<T>(this T instance) where T : BasicBase
        {
            // Uses the static type T, not the runtime type, so a row held in a BasicBase variable
            // gives "_BasicBaseInsert_WB".
            return GetStandardProcName<T>();
        }

        public static void AddOrUpdate<T1, T2, T3>(this Dictionary<T1, Dictionary<T2, T3>> list, T1 value1, T2 value2, T3 value3)
        {
            // Creates the inner dictionary the first time value1 is seen; an existing value2 entry
            // is overwritten.
            if (list.ContainsKey(value1))
            {
                Dictionary<T2, T3> child = list[value1];

                if (child.ContainsKey(value2))
                    child[value2] = value3;
                else
                    child.Add(value2, value3);
            }
            else
            {
                Dictionary<T2, T3> child = new Dictionary<T2, T3>();

                child.Add(value2, value3);
                list.Add(value1, child);
            }
        }

        public static void MakeObjects(this object[][] rows, Action<object[]> makeObjFunc)
        {
            // Null or empty input makes no calls; otherwise each row is passed in order.
            if (rows !=null && rows.GetLength(0) > 0)
            {
                for (int i = 0; i < rows.GetLength(0); i++)
                {
                    makeObjFunc(rows[i]);
                }
            }
        }

        public static object GetDbValue(this object instance)
        {
            // Maps DBNull.Value to null; any other value, null included, passes through unchanged.
            return instance == System.DBNull.Value ? null : instance;
        }

        public static string Coalesce(params string[] strings)
        {
            // Returns the first string that is not null or empty, or null when every string is
            // null or empty.
            foreach(string s in strings) 
                if (!string.IsNullOrEmpty(s))
                    return s;
            return null;
        }

        /// <summary>
        /// Adds a positional parameter and hands the command back, so calls can be chained.
        /// </summary>
        public static IDbCommand AddParam(this IDbCommand cmd, string name, object value, DbType? type = null)
        {
            var param = cmd.CreateParameter();
            param.ParameterName = name;
            // A null value is sent as DBNull.Value.
            param.Value = value ?? DBNull.Value;
            if (type != null)
                param.DbType = type.Value;
            cmd.Parameters.Add(param);
            return cmd;
        }

        public static IDbCommand ParameterAdd(this IDbCommand cmd, string name, string sourceColumn, object value, DbType type)
        {
            cmd.AddParam(name, value, type);
            ((IDataParameter)cmd.Parameters[cmd.Parameters.Count - 1]).SourceColumn = sourceColumn;
            return cmd;
        }

        /// <summary>
        /// The table of a row class: its name without a trailing layout version such as _v2.
        /// </summary>
        public static string GetTableName(this Type type)
        {
            // Strips only a trailing _v followed by digits: AstTypeDesc_v2 gives AstTypeDesc,
            // while a name ending in _v with no digits stays unchanged.
            return System.Text.RegularExpressions.Regex.Replace(type.Name, @"_v\d+$", "");
        }

        /// <summary>
        /// Both overloads pass straight to Writebacks.AddError; they differ only in which argument
        /// the call is made on.
        /// </summary>
        public static void AddError<T>(this Connection conn, BasicBase instance, Expression<Func<T>> property, string errorMessage)
        {
            Writebacks.AddError(conn, instance, property, errorMessage);
        }

        public static void AddError<T>(this BasicBase instance, Connection conn, Expression<Func<T>> property, string errorMessage)
        {
            Writebacks.AddError(conn, instance, property, errorMessage);
        }
    }
}
