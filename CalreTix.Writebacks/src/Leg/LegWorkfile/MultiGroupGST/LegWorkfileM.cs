/*
 * Header object for a multi-group GST workfile that itself maps columns 0 to 17, covering line,
 * group and workfile fields. It builds its groups through Grouping and validates in a fixed order:
 * code uniqueness, then dates, then each group with the same DataChecker cache. Errors accumulate
 * through Writebacks.AddError instead of stopping at the first.
 */
using System;
using System.Collections.Generic;

namespace CalreTix.Writebacks.Leg.LegWorkfile.MultiGroupGST
{
	public class LegWorkfileM : LegWorkfileBase<LegWorkfileGroup, LegWorkfileEntry>
	{
		//The columns defined below must be in the same order as they are defined in in the template for journal
		//The number is to indicate the cell index
		[From(0)]
		[FK(typeof(LegAccount), true)]
		public string AccountCode { get; set; }
		[From(1)]
		public decimal Amount { get; set; }
		[From(2)]
		public decimal GSTAmount { get; set; }
		[From(3)]
		public decimal JournalAmount { get; set; }
		[From(4)]
		public string TransactionNote { get; set; }
		[From(5)]
		[FK("TaxGSTCategory", false)]	//this column is an index (FK) in table TaxGSTCategory
		public string TaxGSTCode { get; set; }
		[From(6)]
		public override string Code { get; set; }
		[From(7)]
		public override string Description { get; set; }
		[From(8)]
		public override DateTime WorkfileDate { get; set; }
		[From(9)]
		public string GroupNotes { get; set; }
		[From(10)]
		public string Reference1 { get; set; }
		[From(11)]
		public string Reference2 { get; set; }
		[From(12)]
		[FK("TaxBasTransactionType", true)]
		public string TaxBASTransType { get; set; }
		[From(13)]
		public decimal BankAmount { get; set; }
		[From(14)]
		[FK(typeof(LegAccount), true)]
		public string BankAccount { get; set; }
		[From(15)]
		[FK(typeof(LegAccount), true)]
		public string GSTAccount { get; set; }
		[From(16)]
		[FK("TaxGSTCategory", false)]	//this column is an index (FK) in table TaxGSTCategory
		public string TaxNonGSTCode { get; set; }
		[From(17)]
		public DateTime GroupDate { get; set; }

		public override Row<LegWorkfileGroup>[] CreateGroups(Connection conn)
		{
			// The false flag matches the MultiGroupNonGST header, while the NonGST and SimpleGST
			// headers pass true.
			var groupings = new Grouping<LegWorkfileGroup, LegWorkfileEntry>(conn, false);
			return groupings.Groups.Rows;
		}

		protected override void OnValidate(Connection conn, Dictionary<System.Reflection.PropertyInfo, DataChecker> dataCheckerCache)
		{
			// Header checks run before any group is validated. All of them run even when an
			// earlier one has already added an error.
			ValidateCode(conn);
			ValidateDates(conn);

			foreach (var group in Groups)
				group.Validate(conn, dataCheckerCache);
		}

		private void ValidateCode(Connection conn)
		{
			// The extra SQL condition leaves rows with PostingStatus 1 out of the existence check,
			// so Code only clashes with workfiles in any other status.
			ForeignKeys.LegWorkfile.Change("<pname> already exists", "AND PostingStatus <> 1").CheckDoesNotExist(conn, this, () => Code, true);
		}

		private void ValidateDates(Connection conn)
		{
			// BETWEEN is inclusive, so a WorkfileDate equal to a period's StartDate or EndDate
			// counts as inside that period.
			var count = conn.FetchCount(@"SELECT COUNT(*) FROM LegPeriod WHERE ? BETWEEN LegPeriod.StartDate AND LegPeriod.EndDate", cmd =>
				cmd.AddParam("WorkfileDate", WorkfileDate));
			if (count <= 0 ) Writebacks.AddError(conn, this, () => WorkfileDate, String.Format("Invalid date. Period does not exist for date \"{0}\".", WorkfileDate.ToShortDateString()));

			var rows = conn.ExecuteReader("SELECT TOP 1 EarliestPostingDate FROM LegInfo ORDER BY LegInfoUniq", cmd => { });
			// Skips the earliest-date check when LegInfo returns no row or the value is not a
			// DateTime, as with a database null.
			if (rows.Length != 0 && rows[0].Length != 0 && rows[0][0] is DateTime)
			{
				var earliestDate = (DateTime)rows[0][0];
				// A workfile dated one day before EarliestPostingDate gets this error, possibly
				// alongside the period error above; a date equal to it passes.
				if (WorkfileDate < earliestDate) Writebacks.AddError(conn, this, () => WorkfileDate, String.Format("Invalid date. Workfiles cannot be posted on dates earlier than {0}.", earliestDate.ToShortDateString()));
			}
		}

	}
}
