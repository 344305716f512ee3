// Example host: does the reporting host's part for the plug-in, on the care database stand-in.
// Usage: Example.exe <command> key=value...
//   create-db Folder=F DSN-1=A [DSN-2=B ...]       makes the DSNs' databases from the seed script
//   startup   Folder=F DSN-1=A [DSN-List=B,C] [Default=A] [EnableLogging=true]
//   test-connection ... user=U dB=A                 opens the plug-in's test connection window
//   logon     ... user=U dB=A                       table pre-process (logon), then user logoff
//   writeback ... user=U dB=A table=T file=F.csv [hook=H]
//                 validates the CSV's records as writeback records of table T (header: the field
//                 descriptions), prints the status list and, when there is no error, saves them.
//                 H names the Writebacks hook pair, OnTableWriteback unless given.
// Every key but user, dB, table, file and hook becomes a property of the product's connection template.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using CalreTix.Writebacks;
using md.Query.Command.Objects;
using md.Schema.Process;
using md.Types.Writeback;

namespace Example
{
    public static class Program
    {
        static readonly string[] HostKeys = { "user", "dB", "table", "file", "hook" };

        static int Main(string[] args)
        {
            var values = args.Skip(1).Select(x => x.Split(new[] { '=' }, 2)).ToDictionary(x => x[0], x => x.Length > 1 ? x[1] : "");
            var command = args.FirstOrDefault();
            if (command == "create-db")
            {
                foreach (var dsn in values.Where(x => x.Key.StartsWith("DSN-")).SelectMany(x => x.Value.Split(',')))
                    CareDb.CareDbConnection.Create(values["Folder"], dsn);
                return 0;
            }

            var context = NewContext(values);
            CalreTix.EntryPoints.OnStartup(context);
            Console.WriteLine("Connections: " + string.Join(", ", CalreTix.Main.GlobalConnectionList.Select(x => x.Code + (x.IsDefault ? " (default)" : ""))));
            foreach (var item in context.productItem.stateValues.items)
                Console.WriteLine("State {0}: {1}", item.code, Regex.Replace(
                    (item.value ?? string.Join(", ", item.itemColumn.Select(x => x.subCode + "=" + x.value))).ToString(), @"\s+", " "));

            if (command == "writeback")
                Records(context, values["table"], values["file"]);
            try
            {
                return Run(command, context, values.ContainsKey("hook") ? values["hook"] : "OnTableWriteback");
            }
            catch (Exception ex)
            {
                while (ex is TargetInvocationException)
                    ex = ex.InnerException;
                PrintStatus(context);
                Console.Error.WriteLine("Error: " + ex.Message);
                return 1;
            }
        }

        static int Run(string command, Context context, string hook)
        {
            switch (command)
            {
                case "startup":
                    return 0;
                case "test-connection":
                    CalreTix.EntryPoints.OnTestConnection(context);
                    return 0;
                case "logon":
                    CalreTix.EntryPoints.OnTablePreProcess(context);
                    var conn = ((MainDetails)context.queryItem.details).sqlStatement.conn;
                    Console.WriteLine("Query points at: " + (conn == null ? "nothing" : conn.idbConnection.ConnectionString));
                    CalreTix.EntryPoints.OnUserLogoff(context);
                    Console.WriteLine("Logged off.");
                    return 0;
                case "writeback":
                    var pre = typeof(Writebacks).GetMethod(hook + "PreProcess");
                    var post = typeof(Writebacks).GetMethod(hook + "PostProcess");
                    if (pre == null || post == null)
                        throw new ArgumentException(string.Format("Unknown hook '{0}'", hook));
                    pre.Invoke(null, new object[] { context });
                    PrintStatus(context);
                    if (context.writebackStatusList.Any(x => x.category == StatusItem.Category.ERROR))
                        return 1;
                    context.writebackStatusList.Clear();
                    post.Invoke(null, new object[] { context });
                    Console.WriteLine("Records affected: " + context.writebackStatusList.recordsAffected);
                    return 0;
            }
            Console.Error.WriteLine("Unknown command '{0}'", command);
            return 2;
        }

        static void PrintStatus(Context context)
        {
            foreach (var status in context.writebackStatusList)
                Console.WriteLine("{0} at row {1}, column {2}: {3}", status.category, status.rowIndex, status.colIndex, status.description);
        }

        /// <summary>
        /// The context the host hands to the entry points: the product with its connection template made
        /// from the arguments, and one user session's query on the chosen database.
        /// </summary>
        public static Context NewContext(Dictionary<string, string> values)
        {
            var context = new Context { productItem = Product(values), userSessionID = Guid.NewGuid() };
            context.userSession.user.code = values.ContainsKey("user") ? values["user"] : Environment.UserName;
            context.queryItem.filter.values["dB"] = values.ContainsKey("dB") ? values["dB"] : "default";
            context.queryItem.details = new MainDetails { table = new md.Schema.Table.Item() };
            return context;
        }

        /// <summary>
        /// The writeback query on the table, its fields named by the CSV header, and the CSV's rows as
        /// its records. The host's fields are typed, so a cell for a property of the table's class (or of
        /// its inner objects, its entries, and the group and entry classes its base is made of) comes as
        /// the type its Set method takes, else as the property's type; a lookup's cell comes as text, and
        /// an empty cell is null.
        /// </summary>
        public static void Records(Context context, string table, string file)
        {
            var lines = File.ReadAllLines(file).Where(x => x.Trim().Length > 0).Select(Cells).ToList();
            var details = (MainDetails)context.queryItem.details;
            details.table.sql.name = "care." + table;
            foreach (var description in lines[0])
                details.table.field.hierarchy.nodes.Add(new md.Schema.Table.FieldNode { field = { item = { description = { xntext = description } } } });
            var type = typeof(Writebacks).Assembly.GetTypes().OrderBy(x => x.Name)
                .FirstOrDefault(x => x.Name.Equals(table, StringComparison.OrdinalIgnoreCase));
            foreach (var line in lines.Skip(1))
                context.writebackDataList.records.Add(new DataRecordItem
                {
                    fields = line.Select((cell, i) => new DataFieldItem { value = cell.Length == 0 ? null : Typed(type, i, cell) }).ToList()
                });
        }

        static IEnumerable<string> Cells(string line)
        {
            return Regex.Matches(line, "(?<=^|,)(\"(?:[^\"]|\"\")*\"|[^,]*)").Cast<Match>()
                .Select(m => m.Groups[1].Value.StartsWith("\"") ? m.Groups[1].Value.Trim('"').Replace("\"\"", "\"") : m.Groups[1].Value);
        }

        static object Typed(Type type, int column, string cell)
        {
            var property = Properties(type).FirstOrDefault(x => x.GetCustomAttributes(typeof(FromAttribute), false).Cast<FromAttribute>().Any(f => f.ColNo == column));
            if (property == null || property.IsDefined(typeof(DbEnumAttribute), false))
                return cell;
            var target = property.DeclaringType.GetMethod("Set" + property.Name)?.GetParameters()[0].ParameterType ?? property.PropertyType;
            target = Nullable.GetUnderlyingType(target) ?? target;
            return target == typeof(TimeSpan) ? TimeSpan.Parse(cell, CultureInfo.InvariantCulture) : System.Convert.ChangeType(cell, target, CultureInfo.InvariantCulture);
        }

        static IEnumerable<PropertyInfo> Properties(Type type)
        {
            if (type == null)
                return Enumerable.Empty<PropertyInfo>();
            return type.GetProperties().SelectMany(x => x.IsDefined(typeof(InnerAttribute), false) ? Properties(x.PropertyType)
                : x.PropertyType.IsGenericType && x.PropertyType.GetGenericTypeDefinition() == typeof(Table<>) ? Properties(x.PropertyType.GetGenericArguments()[0]) : new[] { x })
                .Concat(type.BaseType.GetGenericArguments().SelectMany(Properties));
        }

        static md.Schema.Product.Item Product(Dictionary<string, string> values)
        {
            var product = new md.Schema.Product.Item();
            product.template.connectionStringTemplate = "DSN={DSN-1};Folder={Folder};ConnectionName=JalraNex Internal;";
            foreach (var value in values.Where(x => !HostKeys.Contains(x.Key)))
                product.template.property.Update(value.Key, value.Value);
            product.table.hierarchy.nodes.Add(new md.Schema.Hierarchy.Node { description = "Setup Writebacks" });
            return product;
        }
    }
}
