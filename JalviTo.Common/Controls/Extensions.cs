using System;
using System.IO;
using System.Linq;
using System.Linq.Expressions;

namespace JalviTo.Common.Controls
{
    public static class Extensions
    {
        /// <summary>
        /// Joins path segments with Path.Combine; unlike the plug-in's Combine it creates no
        /// directories.
        /// </summary>
        public static string Combine(this string instance, params string[] paths)
        {
            return Path.Combine(new[] { instance }.Concat(paths).ToArray());
        }

        /// <summary>
        /// Joins URL parts with exactly one '/' between them.
        /// </summary>
        public static string CombineWeb(this string instance, params string[] parts)
        {
            return parts.Aggregate(instance, (x, y) => x.TrimEnd('/') + "/" + y.TrimStart('/'));
        }

        /// <summary>
        /// Removes the full stops, e.g. 1.2.3.4 becomes 1234.
        /// </summary>
        public static string StripStops(this string instance)
        {
            return instance.Replace(".", "");
        }

        /// <summary>
        /// The name of the property in () => Property; a value-type property is boxed, so its
        /// Convert node is unwrapped first.
        /// </summary>
        public static string GetName(this Expression<Func<object>> property)
        {
            Expression body = property.Body is UnaryExpression unary ? unary.Operand : property.Body;
            return ((MemberExpression)body).Member.Name;
        }
    }
}
