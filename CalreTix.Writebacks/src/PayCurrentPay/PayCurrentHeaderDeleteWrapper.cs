/*
 * Wraps all delete headers built from the connection into one business object. Validation runs
 * each header's Validate, and Insert runs each header's delete in list order, summing their counts
 * into the number of headers processed.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace CalreTix.Writebacks.PayCurrentPay
{
    public class PayCurrentHeaderDeleteWrapper : BusinessObjectBase
    {
        public List<PayCurrentHeaderDelete> Headers { get; set; }

        public PayCurrentHeaderDeleteWrapper(Connection conn)
        {
            Headers = PayCurrentHeaderDelete.CreatePayCurrentHeaderDeletes(conn);
        }

        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            Headers.ForEach(x => x.Validate(conn, dataCheckerCache));
        }

        public override int Insert(Connection conn)
        {
            return Headers.Select(x => x.Insert(conn)).Sum();
        }
    }
}
