/*
 * Base for records that insert themselves through a connection and read record fields as text,
 * with the literal "<null>" read as null.
 */
using md.Types.Writeback;
using System;
using System.Linq.Expressions;

namespace CalreTix.Writebacks
{
    public abstract class BusinessObjectBase : BasicBase
    {
        public abstract int Insert(Connection conn);
        protected string GetString(DataRecordItem source, Expression<Func<string>> property)
        {
            var str = Convert.ToString(source.fields[GetIndex(property)].value);
            return str == null || str.Equals("<null>") ? null : str;
        }
    }
}
