/*
 * Builds the per-person v2 pay headers from the connection when constructed and passes validation
 * and insert to each of them. Insert returns the total number of v2 pay item rows saved.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace CalreTix.Writebacks.PayCurrentPay
{
    public class PayCurrentHeaderWrapper_v2 : BusinessObjectBase
    {
        public List<PayCurrentHeader_v2> Headers { get; set; }

        public PayCurrentHeaderWrapper_v2(Connection conn)
        {
            Headers = PayCurrentHeader_v2.CreatePayCurrentHeader_v2s(conn);
        }

        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            Headers.ForEach(x => x.Validate(conn, dataCheckerCache));
        }

        public override int Insert(Connection conn)
        {
            // Sums the item counts the headers return, in list order.
            return Headers.Select(x => x.Insert(conn)).Sum();
        }
    }
}
