/*
 * Pay split rows. PaySplit holds the split code and description. PaySplitData, bound as its inner
 * object, holds one cost centre and its percentage. Insert sends all four values in one procedure
 * call. The Validate methods only record errors on the connection, so the caller does the summing
 * and finds the duplicates.
 */
namespace CalreTix.Writebacks.Pay
{
    /// <summary>
    /// One cost centre's share of a pay split; the shares of a split code add up to 100.
    /// </summary>
    public class PaySplit : BasicBase
    {
        /// <summary>
        /// Each read returns a new checker. The message template carries &lt;value&gt; for the code
        /// that was not found.
        /// </summary>
        public static DataChecker FK { get { return new DataChecker<PaySplit>("Unknown Pay Split '<value>'"); } }

        [From(0), Uniq]
        public string Code { get; set; }

        [From(1)]
        public string Description { get; set; }

        [Inner]
        public PaySplitData PaySplitData { get; set; }

        public void Insert(Connection conn)
        {
            // PaySplitData must be set before this call, because its two values are read here.
            conn.ExecuteScalarProc(this.GetStandardProcName(), cmd => cmd
                .AddParam("@Code", Code)
                .AddParam("@Description", Description)
                .AddParam("@CostCentreCode", PaySplitData.CostCentreCode)
                .AddParam("@Percentage", PaySplitData.Percentage));
        }

        public void ValidateSum(Connection conn, decimal sum)
        {
            // This is an exact decimal comparison: shares of 60 and 40 pass, but 33.33 three times
            // gives 99.99 and fails.
            if (sum != 100)
                conn.AddError(this, () => Code, string.Format("The percentages of <pname> '{0}' add up to {1}, not 100.", Code, sum));
        }
    }

    public class PaySplitData : BasicBase
    {
        [From(2), FK(typeof(PayCostCentre), false)]
        public string CostCentreCode { get; set; }

        [From(3)]
        public decimal Percentage { get; set; }

        public void ValidateNoDuplicates(Connection conn)
        {
            // This always adds an error, so the caller calls it only for a cost centre it has
            // already found twice.
            conn.AddError(this, () => CostCentreCode, string.Format("<pname> '{0}' appears more than once in this pay split.", CostCentreCode));
        }
    }
}
