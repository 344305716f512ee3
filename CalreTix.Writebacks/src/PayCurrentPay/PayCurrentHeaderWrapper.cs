/*
 * Builds the per-person pay headers from the connection when constructed, then passes validation
 * and insert to each one. Insert returns the sum of the item counts, the number of pay item rows
 * saved.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace CalreTix.Writebacks.PayCurrentPay
{
    public class PayCurrentHeaderWrapper : BusinessObjectBase
    {
        public List<PayCurrentHeader> Headers { get; set; }

        public PayCurrentHeaderWrapper(Connection conn)
        {
            Headers = PayCurrentHeader.CreatePayCurrentHeaders(conn);
        }

        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            Headers.ForEach(x => x.Validate(conn, dataCheckerCache));
        }

        public override int Insert(Connection conn)
        {
            // Headers are inserted in list order, and each header's procedure runs before its own
            // items are saved.
            return Headers.Select(x => x.Insert(conn)).Sum();
        }
    }
}
