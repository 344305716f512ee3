// Stand-in for the reporting host's plug-in API (md.*): the product, its tables, state and properties.
using System.Collections.Generic;
using System.Linq;

namespace md.Query.Command.Objects
{
    public class MainDetails
    {
        public md.Schema.Table.Item table;
        public SqlStatement sqlStatement = new SqlStatement();
    }

    public class SqlStatement
    {
        public md.Connection.ItemInstance conn;
    }
}

namespace md.Schema.Table
{
    public class Item
    {
        public TableSql sql = new TableSql();
        public TableField field = new TableField();
    }

    public class TableSql
    {
        public string name;
    }

    public class TableField
    {
        public FieldHierarchy hierarchy = new FieldHierarchy();
    }

    public class FieldHierarchy
    {
        public List<FieldNode> nodes = new List<FieldNode>();
    }

    public class FieldNode
    {
        public FieldRef field = new FieldRef();
    }

    public class FieldRef
    {
        public FieldItem item = new FieldItem();
    }

    public class FieldItem
    {
        public Text description = new Text();
    }

    public class Text
    {
        public string xntext;
    }
}

namespace md.Schema.Hierarchy
{
    public class Node
    {
        public string description;
        public List<TableNode> tables = new List<TableNode>();

        public IEnumerable<TableNode> GetTables()
        {
            return tables;
        }
    }

    public class TableNode
    {
        public md.Schema.Table.Item item;
    }
}

namespace md.Schema.Product
{
    public class Item
    {
        public md.Connection.Template.Item template = new md.Connection.Template.Item();
        public md.Schema.State.StateValues stateValues = new md.Schema.State.StateValues();
        public ProductTable table = new ProductTable();

        public md.Connection.Template.Item GetTemplate()
        {
            return template;
        }
    }

    public class ProductTable
    {
        public ProductHierarchy hierarchy = new ProductHierarchy();
    }

    public class ProductHierarchy
    {
        public List<md.Schema.Hierarchy.Node> nodes = new List<md.Schema.Hierarchy.Node>();

        public bool FindDescription(string description, out md.Schema.Hierarchy.Node node)
        {
            node = nodes.FirstOrDefault(x => x.description == description);
            return node != null;
        }
    }
}

namespace md.Schema.Property
{
    [System.Xml.Serialization.XmlType("Property")]
    public class Item
    {
        public string code;
        public string description;
        public string value;
        public string extra;

        public Item() { }

        public Item(string code, string description, string value, string extra)
        {
            this.code = code;
            this.description = description;
            this.value = value;
            this.extra = extra;
        }
    }
}

namespace md.Schema.State
{
    public class Item
    {
        public string code;
        public object value;
        public ItemColumnList itemColumn = new ItemColumnList();

        public Item(string code) : this(code, null) { }

        public Item(string code, object value)
        {
            this.code = code;
            this.value = value;
        }

        public void Add(string subCode, object value)
        {
            Add(new ItemColumn(subCode, value));
        }

        public void Add(ItemColumn column)
        {
            itemColumn.Add(column);
        }
    }

    public class ItemColumn
    {
        public string subCode;
        public object value;

        public ItemColumn(string subCode, object value)
        {
            this.subCode = subCode;
            this.value = value;
        }
    }

    public class ItemColumnList : List<ItemColumn>
    {
        public void AddOrUpdate(string subCode, object value)
        {
            var column = this.FirstOrDefault(x => x.subCode == subCode);
            if (column == null)
                Add(new ItemColumn(subCode, value));
            else
                column.value = value;
        }
    }

    public class StateValues
    {
        public List<Item> items = new List<Item>();

        public void Add(Item item)
        {
            items.Add(item);
        }
    }

    /// <summary>State items kept by code, e.g. the values of one user session.</summary>
    public class List
    {
        List<Item> m_items = new List<Item>();

        public bool FindCode(string code, out object found)
        {
            var item = m_items.FirstOrDefault(x => x.code == code);
            found = item?.value;
            return item != null;
        }

        public void Add(Item item)
        {
            m_items.Add(item);
        }

        public void Update(Item item)
        {
            m_items.RemoveAll(x => x.code == item.code);
            m_items.Add(item);
        }
    }
}
