/*
 * Group of multi-group non-GST lines. GroupNotes, the references and GroupDate come from entry
 * columns 5 to 8, so GroupDate shares the cell of each entry's TransactionDate, while WorkfileDate
 * comes from column 9. Validation adds a zero-sum check on Amount and a date check.
 */
using System;
using System.Linq;

namespace CalreTix.Writebacks.Leg.LegWorkfile.MultiGroupNonGST
{
	public class LegWorkfileGroup : LegWorkfileGroupBase<LegWorkfileEntry>
	{
		[Uniq]
		[From(6)]
		public override string GroupNotes { get; set; }
		[Uniq]
		[From(7)]
		public override string Reference1 { get; set; }
		[Uniq]
		[From(8)]
		public override string Reference2 { get; set; }
		[Uniq]
		[From(5)]
		public override DateTime GroupDate { get; set; }
		[From(9)]
		public DateTime WorkfileDate { get; set; }

		// Validate Group Amounts
		public override void ValidateAmounts(Connection conn)
		{
			var total = Items.Sum(x => x.Amount);

			// Lines of 100 and -60 total 40, so the error reports a difference of 40. An empty
			// group sums to 0 and passes.
			if (total != 0)
				Writebacks.AddError(conn, this, () => GroupNotes, String.Format("Total Amount in group \"{0}\" does not equal 0. Difference is {1}", GroupNotes, total));
		}

		protected override void OnValidate(Connection conn, System.Collections.Generic.Dictionary<System.Reflection.PropertyInfo, DataChecker> dataCheckerCache)
		{
			base.OnValidate(conn, dataCheckerCache);

			// Runs after the base validation and passes this group's WorkfileDate from column 9.
			ValidateDates(conn, WorkfileDate);
		}
	}


}
