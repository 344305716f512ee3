/*
 * Holds an expense link record: a unique Code and its Description.
 */
using md.Types;
using md.Types.Writeback;

namespace CalreTix.Writebacks {
	public class PayExpenseLink: BasicBase {
		[From(0)] [Uniq]			public string Code { get; set; }
		[From(1)]					public string Description { get; set; }
	}
}
