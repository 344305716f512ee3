// Example host: does the reporting host's part for the plug-in, on the care database stand-in.
// Usage: Example.exe <command> key=value...
//   create-db Folder=F DSN-1=A [DSN-2=B ...]       makes the DSNs' databases from the seed script
//   startup   Folder=F DSN-1=A [DSN-List=B,C] [Default=A] [EnableLogging=true]
//   test-connection ... user=U dB=A                 opens the plug-in's test connection window
//   logon     ... user=U dB=A                       table pre-process (logon), then user logoff
// Every key but user and dB becomes a property of the product's connection template.
using System;
using System.Collections.Generic;
using System.Linq;
using md.Query.Command.Objects;
using md.Schema.Process;

namespace Example
{
    public static class Program
    {
        static readonly string[] HostKeys = { "user", "dB" };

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
                Console.WriteLine("State {0}: {1}", item.code, System.Text.RegularExpressions.Regex.Replace(
                    (item.value ?? string.Join(", ", item.itemColumn.Select(x => x.subCode + "=" + x.value))).ToString(), @"\s+", " "));

            try
            {
                return Run(command, context);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Error: " + ex.Message);
                return 1;
            }
        }

        static int Run(string command, Context context)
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
            }
            Console.Error.WriteLine("Unknown command '{0}'", command);
            return 2;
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

        static md.Schema.Product.Item Product(Dictionary<string, string> values)
        {
            var product = new md.Schema.Product.Item();
            product.template.connectionStringTemplate = "DSN={DSN-1};Folder={Folder};ConnectionName=JalraNex Internal;";
            product.template.property.Update("EnableLogging", "false");
            foreach (var value in values.Where(x => !HostKeys.Contains(x.Key)))
                product.template.property.Update(value.Key, value.Value);
            product.table.hierarchy.nodes.Add(new md.Schema.Hierarchy.Node { description = "Setup Writebacks" });
            return product;
        }
    }
}
