// Stand-in for the reporting host's plug-in API (md.*): the writeback records and status list.
using System.Collections.Generic;

namespace md.Types.Writeback
{
    public class DataRecordItem
    {
        public List<DataFieldItem> fields = new List<DataFieldItem>();
    }

    public class DataFieldItem
    {
        public object value;
    }

    public class WritebackDataList
    {
        public List<DataRecordItem> records = new List<DataRecordItem>();
    }

    public class WritebackStatusList : List<StatusItem>
    {
        public int recordsAffected;
    }

    public class StatusItem
    {
        public enum Category { INFO, WARNING, ERROR }

        public Category category;
        public int rowIndex;
        public int colIndex;
        public string description;
    }
}
