/*
 * Maps four positional fields: a Dimension code checked by FK against LegAccountDimension, a Code
 * without Uniq, a Description and an Active flag.
 */
using System.Linq.Expressions;
using md.Types;

namespace CalreTix.Writebacks.Leg {
	public class LegAccountDimensionData_v2 : BasicBase {
[From(0)]
	[FK(typeof(LegAccountDimension), true)]
		public string Dimension { get; set; }
[From(1)]
		public string Code { get; set; }
[From(2)]
		public string Description { get; set; }
[From(3)]
		public bool Active { get; set; }
	}
}
