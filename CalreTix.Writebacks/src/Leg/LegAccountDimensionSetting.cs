/*
 * Maps seven positional fields: three nullable int modes marked DbEnum, and Start and End strings
 * for balance sheet and profit and loss; it adds no validation of its own.
 */
using System.Linq.Expressions;
using md.Types;

namespace CalreTix.Writebacks.Leg {
	public class LegAccountDimensionSetting : BasicBase {
[From(0)]
	[DbEnum(StandardValue.No)]
		public int? StandardMode { get; set; }
[From(1)]
		public string BalanceSheetStart { get; set; }
[From(2)]
		public string BalanceSheetEnd { get; set; }
[From(3)]
	[DbEnum(StandardValue.No)]
		public int? BalanceSheetDescMode { get; set; }
[From(4)]
		public string ProfitLossStart { get; set; }
[From(5)]
		public string ProfitLossEnd { get; set; }
[From(6)]
	[DbEnum(StandardValue.No)]
		public int? ProfitLossDescMode { get; set; }
	}
}
