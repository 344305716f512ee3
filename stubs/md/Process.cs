// Stand-in for the reporting host's plug-in API (md.*): the context the host hands to every entry point.
using System;
using System.Collections.Generic;

namespace md.Schema.Process
{
    public class Context
    {
        public md.Schema.Product.Item productItem;
        public QueryItem queryItem = new QueryItem();
        public UserSession userSession = new UserSession();
        public Guid userSessionID;
        public md.Types.Writeback.WritebackDataList writebackDataList = new md.Types.Writeback.WritebackDataList();
        public md.Types.Writeback.WritebackStatusList writebackStatusList = new md.Types.Writeback.WritebackStatusList();
    }

    public class QueryItem
    {
        public object details;
        public QueryFilter filter = new QueryFilter();
    }

    public class QueryFilter
    {
        public Dictionary<string, string> values = new Dictionary<string, string>();

        public string FindCodePathValue(string code, int level, int index, string defaultValue)
        {
            return values.TryGetValue(code, out string value) ? value : defaultValue;
        }
    }

    public class UserSession
    {
        public User user = new User();
    }

    public class User
    {
        public string code;
    }
}

namespace md.Debug
{
    public static class Log
    {
        public static void ShowError(string title, string message)
        {
            Console.Error.WriteLine(title + ": " + message);
        }
    }
}
