using System;
using md.Types.Writeback;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace CalreTix.Writebacks
{
    /// <summary>
    /// Splits the flat item table into groups, one per row whose unique key fields are not blank,
    /// and can merge groups that share a key.
    /// </summary>
    public class Grouping <TGroup, TType> where TGroup : BasicBase, IGroup<TType>, new() where TType : BasicBase, IEntry<TType>, new()
    {
        public Table<TGroup> Groups { get; set; }
        public Table<TType> Items { get; set; }

        public Grouping(Connection conn, bool aggregate) : this(conn, new Table<TType>(conn), aggregate) { }

        private Grouping(Connection conn, Table<TType> items, bool aggregate)
        {
            Items = items;
            // Groups must be built before aggregation, since aggregation concatenates each group's
            // already-sliced item array.
            Groups = StripGroupBlanks(conn);
            if (aggregate) Groups = Aggregate(Groups);

            // Sequence restarts at 1 inside each group and is assigned after merging, so merged
            // groups get one continuous numbering. The groups are numbered again, as merging drops some.
            foreach (var g in Groups.Rows)
            {
                g.Object.GroupNumber = Array.IndexOf(Groups.Rows, g) + 1;
                for (int i = 0; i < g.Object.Items.Length; i++)
                    g.Object.Items[i].Sequence = i + 1;
            }
        }

        Table<TGroup> StripGroupBlanks(Connection conn)
        {
            // A row counts as a group start if any unique property holds a real value: not null,
            // not an empty or "<null>" string, and not DateTime.MinValue.
            var table = new Table<TGroup>(conn, x => UniqProps.Any(s =>
            {
                int y = BasicBase.GetIndex(typeof(TGroup), s.Name);
                return x.fields[y].value != null
                    && (!(x.fields[y].value is string) || ((string)x.fields[y].value != "<null>" && !string.IsNullOrEmpty((string)x.fields[y].value)))
                    && (!(x.fields[y].value is DateTime) || ((DateTime)x.fields[y].value != DateTime.MinValue));
            }));
            
            // Assign group (case) index to the stored procedure generated cases, now that we've stripped out all the blank rows.
            for (int i = 0; i < table.Rows.Length; i++)
            {
                var group = table.Rows[i].Object;
                group.GroupNumber = i + 1;

                // Items before the first group's RecordIndex belong to no group, so this is
                // reported instead of silently dropped.
                if (i == 0 && group.RecordIndex != 0)
                    Writebacks.AddError(conn, $"The first group did not start on the first row. Are there rows missing their Account?", group.RecordIndex, 0);

                // Build a list of items that start at this row until the next group's start point (the remainder of the stored procedure's list).
                var items = Items.Rows.Select(x => x.Object).Skip(group.RecordIndex);
                // Each group takes items up to the next group's start; for starts 0 and 3 the
                // first group takes 3 items and the last group takes the rest.
                if (i + 1 < table.Rows.Length) items = items.Take(table.Rows[i + 1].Object.RecordIndex - group.RecordIndex);
                group.Items = items.ToArray();           
            }

            return table;
        }

        Table<TGroup> Aggregate(Table<TGroup> groupTable)
        {
            // Groups whose unique field values are all equal merge.
            var groups = groupTable.Rows.GroupBy(GroupKey);
            foreach (var rowList in groups.Where(y => y.Any()))
            {
                // Grab the first of the group.
                rowList.First().Object.Items = rowList.SelectMany(x => x.Object.Items).ToArray();
            }

            // Only the first group of each key survives, carrying the combined items; later
            // duplicates are dropped.
            return new Table<TGroup>(groups.Select(x => x.First()).ToArray());
        }

        IEnumerable<System.Reflection.PropertyInfo> UniqProps => typeof(TGroup).GetProperties().Where(x => x.HasAttribute<UniqAttribute>());
        string GroupKey(Row<TGroup> x)
        {
            // Null values count as the empty string; the values are kept apart, in field order.
            return string.Join("\n", UniqProps.Select(y => (y.GetValue(x.Object, null) ?? "").ToString()));
        }
    }
}
