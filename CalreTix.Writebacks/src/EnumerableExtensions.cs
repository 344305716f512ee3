/*
 * Small LINQ-style helpers for sequences: joining strings, running an action on each item,
 * building inclusive integer ranges and checking that keys do not repeat.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CalreTix.Writebacks
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// This is not an extension method, so items.Prepend below binds to LINQ's
        /// Enumerable.Prepend.
        /// </summary>
        public static IEnumerable<T> Prepend<T>(IEnumerable<T> items, T first)
        {
            return items.Prepend(first);
        }

        public static string Aggregate(this IEnumerable<string> items, string separator)
        {
            return string.Join(separator, items);
        }

        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
                action(item);
        }

        /// <summary>
        /// From this number to the other, both included: 1.UpTo(3) gives 1, 2, 3.
        /// </summary>
        public static IEnumerable<int> UpTo(this int from, int to)
        {
            // The count is to - from + 1, so 5.UpTo(4) is empty, and a to below from - 1 makes
            // Range throw.
            return Enumerable.Range(from, to - from + 1);
        }

        public static bool IsUnique<T, TKey>(this IEnumerable<T> items, Func<T, TKey> key)
        {
            // An empty sequence counts as unique, because All is true when there are no groups.
            return items.GroupBy(key).All(x => x.Count() == 1);
        }
    }
}
