/*
 * Builds the SQL text of a writeback stored procedure for T from the property metadata of a single
 * Row<T>. Properties carrying From are grouped by their owning Object, one group per target table.
 * Each group yields one INSERT and one UPDATE, and InsertOrUpdates pairs them by index.
 * ProcedureDef wraps those pairs in a CREATE PROCEDURE whose parameters list the From properties
 * first, then the Param properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace CalreTix.Writebacks
{
    public class StoredProcCreator<T> : IStoredProcCreator where T : BasicBase, new()
    {
        /// <summary>
        /// This row is read only for its Properties metadata, never for data.
        /// </summary>
        Row<T> m_row = new Row<T>(0);


        public Property[] Properties => m_row.Properties.Where(x => x.From != null).ToArray();

        public Property[] AdditionalProperties => m_row.Properties.Where(x => x.Param != null).ToArray();


        public IEnumerable<string> InsertProcs
        {
            get
            {
                // When properties belong to more than one Object, hasManyTypes changes DbValueStr
                // and ParamName; Table.AddParameters computes the flag the same way, so generated
                // names match the parameters sent at run time.
                bool hasManyTypes = Properties.GroupBy(x => x.Object).Count() > 1;
                
                foreach (var group in Properties.GroupBy(x => x.Object))
                {
                    var cols   = group.Select(x => x.DbColName).Aggregate((a, b) => a + ", " + b);     
                    var values = group.Select(x => x.DbValueStr(hasManyTypes)).Aggregate((a, b) => a + ",\r\n                " + b);
                        
                    yield return String.Format(@"        INSERT INTO care.{0} ({1})
        VALUES ({2})", group.Key.GetType().GetTableName(), cols, values);
                }
            }
        }


        public IEnumerable<string> UpdateProcs
        {
            get
            {
                bool hasManyTypes = Properties.GroupBy(x => x.Object).Count() > 1;
                foreach( var group in Properties.GroupBy(x => x.Object) )
                {                
                    var vals = group.Select(x => x.DbColName + " = " + x.DbValueStr(hasManyTypes)).Aggregate((a, b) => a + ",\r\n            " + b);
                    yield return String.Format( @"        UPDATE care.{0}
        SET {1}
        WHERE <where>", 
                        group.Key.GetType().GetTableName(), 
                        vals);
                }
            }
        }


        public IEnumerable<string> InsertOrUpdates
        {
            get
            {
                // Pairing by index relies on GroupBy keeping first-appearance order, which lines
                // up tables, inserts and updates across the three separate groupings.
                var tables = Properties.GroupBy(x => x.Object).ToArray();
                var inserts = InsertProcs.ToArray();
                var updates = UpdateProcs.ToArray();

                for (int i = 0; i < inserts.Length; ++i)
                {
                    yield return String.Format(
@"    IF EXISTS (SELECT 1 FROM {0} WHERE <somethinguniq> = @<somethinguniq>)
{1}
    ELSE
{2}
", tables[i].Key.GetType().GetTableName(), updates[i], inserts[i]);
                }
            }
        }


        public string ProcedureDef
        {
            get
            {                                
                bool hasManyTypes = Properties.GroupBy(x => x.Object).Count() > 1;
                // Union appends the Param properties, sorted by Param.Order, after the From
                // properties and drops any property already listed.
                var paramsStr = EnumerableExtensions.Aggregate(Properties.Union(AdditionalProperties.OrderBy(x => x.Param.Order)).Select(x => x.ParamName(hasManyTypes)), ",\r\n    ");
                var inserts = InsertProcs.ToArray();
                var updates = UpdateProcs.ToArray();

                string fmt = 
@"CREATE PROCEDURE ""care"".""_{0}Insert_WB""
(
    {1}
)
AS
BEGIN
{2}
END";

                // For T = CshTransactionType the procedure is named
                // care._CshTransactionTypeInsert_WB; with no From properties Aggregate has nothing
                // to combine and throws.
                return String.Format(fmt, typeof(T).Name, paramsStr, InsertOrUpdates.Aggregate((a, b) => a + "\r\n" + b));
            }
        }
    }
}
