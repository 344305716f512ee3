/*
 * Validates incoming PaySplit rows and inserts each one on save. Validation runs the base checks
 * first, then flags cost centres repeated within one split code, then checks each code's
 * percentage total. That total merges the percentages already stored in the database with the
 * incoming ones.
 */
using System.Data;
using System.Linq;
using System.Collections.Generic;
namespace CalreTix.Writebacks.Pay
{
    public class PaySplitTable : Table<PaySplit>
    {
        public PaySplitTable(Connection conn) : base(conn)
        {
            
        }

        protected override void SaveInternal(Connection conn, Row<PaySplit> row)
        {
            // Each row is saved by inserting its object.
            row.Object.Insert(conn);
        }

        IEnumerable<PaySplit> Splits => Rows
            .Select(x => x.Object);

        protected override void OnValidate(Connection conn, Dictionary<System.Reflection.PropertyInfo, DataChecker> dataCheckerCache)
        {
            base.OnValidate(conn, dataCheckerCache);
            ValidateNoDuplicates(conn);
            ValidateSumOfPercentages(conn);
        }

        private void ValidateNoDuplicates(Connection conn)
        {
            // Groups incoming splits by code and picks each entry whose cost centre also appears
            // on another entry of the same code. For code A with CC1, CC1 and CC2, both CC1
            // entries have ValidateNoDuplicates called on their data.
            Splits
                .Select(x => new { Code = x.Code, CostCentreCode = x.PaySplitData.CostCentreCode, PaySplitData = x.PaySplitData })
                .GroupBy(x => x.Code)
                .Select(x => new { Group = x, Data = x.Where(z => x.Except(new[] { z }).Select(g => g.CostCentreCode).Contains(z.CostCentreCode)).Select(b => b.PaySplitData) })
                .ForEach(x => x.Data.ForEach(y => y.ValidateNoDuplicates(conn)));
        }

        private void ValidateSumOfPercentages(Connection conn)
        {
            // Reads every stored split joined with its data and cost centre. Only columns 1 (split
            // code), 3 (percentage) and 4 (cost-centre code) are used below.
            object[][] rows =
                conn.ExecuteReader(
                    "SELECT PaySplit.PaySplitUniq, PaySplit.Code, PaySplitData.PayCostCentreUniq, PaySplitData.Percentage, PayCostCentre.Code " +
                    "FROM PaySplit " +
                    "INNER JOIN PaySplitData  ON PaySplit.PaySplitUniq = PaySplitData.PaySplitUniq " +
                    "INNER JOIN PayCostCentre ON PayCostCentre.PayCostCentreUniq = PaySplitData.PayCostCentreUniq ", cmd => { });

            var dict = new Dictionary<string, Dictionary<string, decimal>>();

            // With no stored rows, the map holds only the incoming splits.
            if (rows != null && rows.GetLength(0) > 0)
            {
                for (int i = 0; i < rows.GetLength(0); i++)
                {
                    var code = (string)rows[i][1];
                    var pct = (decimal)rows[i][3];
                    var costCentreCode = (string)rows[i][4];

                    dict.AddOrUpdate(code, costCentreCode, pct);
                }
            }

            // Incoming rows are applied after the stored ones, under the same code and cost-centre
            // keys (an empty cost centre under ''). For example, stored A/CC1 at 60 plus incoming
            // A/CC2 at 40 gives 100 for code A.
            Splits.ForEach(x => dict.AddOrUpdate(x.Code, x.PaySplitData.CostCentreCode + "", x.PaySplitData.Percentage));
            // The lookup cannot miss, since every incoming code was added just above.
            Splits.ForEach(x => x.ValidateSum(conn, dict[x.Code].Sum(y => y.Value)));
        }
    }
}
