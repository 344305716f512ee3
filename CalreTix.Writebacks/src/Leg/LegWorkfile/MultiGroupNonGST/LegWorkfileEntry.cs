/*
 * Maps one journal line of a multi-group non-GST workfile from columns 0 to 8, and adds a
 * two-decimal check on Amount after the base entry validation.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace CalreTix.Writebacks.Leg.LegWorkfile.MultiGroupNonGST
{
	public class LegWorkfileEntry : LegWorkfileEntryBase, IEntry<LegWorkfileEntry>
	{
		[From(0)]
		[FK(typeof(LegAccount), true)]
		public override string AccountCode { get; set; }
		[From(1)]
		public override decimal Amount { get; set; }
		[From(2)]
		public override string TransactionNote { get; set; }

		[From(3)]
		public override string Code { get; set; }
		[From(4)]
		public override string Description { get; set; }
		[From(5)]
		public override DateTime TransactionDate { get; set; }
		[From(6)]
		public override string GroupNotes { get; set; }
		[From(7)]
		public override string Reference1 { get; set; }
		[From(8)]
		public override string Reference2 { get; set; }


		protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
		{
			base.OnValidate(conn, dataCheckerCache);

			// Math.Round defaults to banker's rounding. 10.125 becomes 10.12 and is flagged, while
			// 10.10 and 10.100 compare equal to their rounded value and pass.
			if (Amount != Math.Round(Amount, 2))
				Writebacks.AddError(conn, this, () => Amount, "The Amount is not rounded to 2 decimal places.");
		}
	}
}
