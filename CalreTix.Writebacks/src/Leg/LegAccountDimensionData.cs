/*
 * Maps three positional fields: a Dimension code checked by FK against LegAccountDimension, a
 * unique Code and a Description. FK returns a new checker on each access.
 */
using System.Linq.Expressions;
using md.Types;

namespace CalreTix.Writebacks.Leg {
	public class LegAccountDimensionData : BasicBase {
[From(0)]
	[FK(typeof(LegAccountDimension), true)]
		public string Dimension { get; set; }
[From(1)]
	[Uniq]
		public string Code { get; set; }
[From(2)]
		public string Description { get; set; }
		public static DataChecker FK { get { return new DataChecker<LegAccountDimensionData>("Unknown <fname> '<value>'"); } }
	}
}
