/*
 * Maps field 0 to a unique Code and field 1 to a Description; FK builds a new checker, with an
 * unknown-value message, on each access.
 */
using System.Linq.Expressions;
using md.Types;

namespace CalreTix.Writebacks.Leg {
	public class LegAccountDimension : BasicBase {
[From(0)]
	[Uniq]
		public string Code { get; set; }
[From(1)]
		public string Description { get; set; }
		public static DataChecker FK { get { return new DataChecker<LegAccountDimension>("Unknown <fname> '<value>'"); } }
	}
}
