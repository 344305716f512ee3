// Stand-in for the reporting host's plug-in API (md.*): connection templates and the connections made from them.
// The host makes ODBC connections; this stand-in makes connections to the care database stand-in (stubs/CareDb),
// which Access opens when they are used.
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace md.Connection
{
    public class ItemInstance
    {
        public IDbConnection idbConnection;
    }

    public class ItemDetails
    {
        public Template.Item template;

        public ItemDetails(Template.Item template)
        {
            this.template = template;
        }

        public ItemInstance CreateInstance()
        {
            return new ItemInstance { idbConnection = new CareDb.CareDbConnection(template.connectionString) };
        }
    }

    public class Template
    {
        public class Item
        {
            public PropertyList property = new PropertyList();
            public string connectionStringTemplate = "";
            public string connectionString = "";

            public string GetPropertyValue(string key)
            {
                return GetPropertyValue(key, "");
            }

            public string GetPropertyValue(string key, string defaultValue)
            {
                var item = property.FirstOrDefault(x => x.code == key);
                return item == null ? defaultValue : item.value;
            }

            /// <summary>Fills each {code} of the template with that property's value.</summary>
            public string MakeConnectionString()
            {
                connectionString = property.Aggregate(connectionStringTemplate, (s, p) => s.Replace("{" + p.code + "}", p.value));
                return connectionString;
            }
        }
    }

    public class PropertyList : List<md.Schema.Property.Item>
    {
        public void Update(string code, string value)
        {
            var item = this.FirstOrDefault(x => x.code == code);
            if (item == null)
                Add(new md.Schema.Property.Item(code, "", value, ""));
            else
                item.value = value;
        }
    }
}
