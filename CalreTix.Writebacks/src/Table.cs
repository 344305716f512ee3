/*
 * Holds one writeback batch as typed Row<T> objects and drives their validation and saving. Rows
 * are either passed in ready-made or built from the connection's writeback records, optionally
 * filtered. ValidateAll and Save both run the PreProcess hook first. Save then calls SaveInternal
 * per row and then PostSaveProcess, by default inside one transaction, and records errors and the
 * affected-row count on the connection's context.
 */
using md;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using QuavoRia.Business.Common;
using md.Types;

namespace CalreTix.Writebacks
{
    public class Table<T> : ITable where T : BasicBase, new()
    {
        /// <summary>
        /// Every row's Validate call gets this same dictionary, and it lives as long as the table,
        /// so later rows and later calls see what earlier ones stored.
        /// </summary>
        Dictionary<PropertyInfo, DataChecker> m_dataCheckerCache = new Dictionary<PropertyInfo, DataChecker>();

        public Row<T>[] Rows { get; private set; }

        public Table(Row<T>[] rows)
        {
            Rows = rows;
        }


        public Table(Connection conn) : this(conn, conn.Context.writebackDataList.records)
        { }

        public Table(Connection conn, Predicate<md.Types.Writeback.DataRecordItem> condition) : this(conn, conn.Context.writebackDataList.records, condition)
        { }

        public Table(Connection conn, List<md.Types.Writeback.DataRecordItem> source) : this(conn, source, x => true)
        { }

        public Table(Connection conn, List<md.Types.Writeback.DataRecordItem> source, Predicate<md.Types.Writeback.DataRecordItem> condition)
        {
            var rows = new List<Row<T>>();

            // Each row keeps its index in source, so with a filter those indexes can skip numbers
            // while Rows stays dense.
            for(int i = 0; i < source.Count; ++i)
            {
                if (condition(source[i]))
                    rows.Add(new Row<T>(source[i], conn, i));         
            }            

            Rows = rows.ToArray();
        }


        public void ValidateAll(Connection conn)
        {
            using (new DebugStopwatch("ValidateAll"))
            {
                // Save also calls PreProcess, so an override must tolerate running twice when a
                // batch is validated and then saved.
                PreProcess(conn);
                OnValidate(conn, m_dataCheckerCache);
            }
        }


        protected virtual void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            foreach (var r in Rows)
            {           
                r.Object.Validate(conn, dataCheckerCache);
            }
        }


        public void Save(Connection conn, bool useTransactions = true)
        {                                
            using (new DebugStopwatch("Save All"))
            {
                try
                {
                    if (useTransactions)
                        conn.BeginTransaction();
                    
                    PreProcess(conn);
                    
                    // rowIndex counts positions in Rows, which differ from the source indexes
                    // given to the rows when a condition skipped records.
                    for (int rowIndex = 0; rowIndex < Rows.Length; ++rowIndex)
                    {
                        // A failing row reports its own index and zero affected rows, then rethrows.
                        try
                        {
                            SaveInternal(conn, Rows[rowIndex]);
                        }
                        catch (Exception e)
                        {                            
                            Writebacks.AddError(conn, e.Message, rowIndex, 0);
                            conn.Context.writebackStatusList.recordsAffected = 0;
                            // The rethrow reaches the outer catch, which rolls the whole batch back
                            // and adds a second error at index 0.
                            throw;
                        }
                    }

                    // PostSaveProcess runs before Commit, so a throw from it rolls back every row
                    // saved above.
                    PostSaveProcess(conn);

                    if (useTransactions)
                        conn.Commit();

                    // recordsAffected is set only after a commit; a failure in PreProcess or
                    // PostSaveProcess leaves it unchanged.
                    conn.Context.writebackStatusList.recordsAffected = Rows.Length;
                }
                catch (Exception e)
                {
                    // Without transactions nothing is undone here, so rows saved before the
                    // failure keep their effect.
                    if (useTransactions)
                        conn.Rollback();

                    Writebacks.AddError(conn, e.Message, 0, 0);
                    throw;
                }            
            }
        }


        protected virtual void SaveInternal(Connection conn, Row<T> row)
        {         
            conn.ExecuteScalarProc(Extensions.GetStandardProcName<T>(), cmd => AddParameters(row, cmd));
        }


        protected virtual void PreProcess(Connection conn)
        {
        }


        protected virtual void PostSaveProcess(Connection conn)
        {
        }


        protected void AddParameters(Row<T> row, IDbCommand cmd)
        {                      
            // This is computed as in StoredProcCreator, so ParamName yields the same names as the
            // generated procedure's parameter list.
            bool hasManyTypes = row.Properties.Where(x => x.From != null).GroupBy(x => x.Object).Count() > 1;

            // From properties go first in Properties order, and Param properties follow sorted by
            // Param.Order, matching ProcedureDef's parameter order; a null value is sent as
            // DBNull.Value.
            foreach (var prop in row.Properties.Where(x => x.From != null))
            {
                cmd.ParameterAdd(
                    prop.ParamName(hasManyTypes),
                    prop.ParamName(hasManyTypes), 
                    prop.GetValue() ?? DBNull.Value,
                    prop.DatabaseType);                
            }

            foreach (var prop in row.Properties.Where(x => x.Param != null).OrderBy(x => x.Param.Order) )
            {
                cmd.ParameterAdd(
                    prop.ParamName(hasManyTypes),
                    prop.ParamName(hasManyTypes),
                    prop.GetValue() ?? DBNull.Value,
                    prop.DatabaseType);
            }
        }
    }
}
