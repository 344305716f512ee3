/*
 * Journal line of a simple GST workfile with columns 0 to 11, plus three unmapped fields that the
 * group fills in when it generates GST control-account lines. It reports JournalAmount as its
 * amount and inserts through a dedicated stored procedure carrying the GST fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace CalreTix.Writebacks.Leg.LegWorkfile.SimpleGST
{
	public class LegWorkfileEntry : LegWorkfileEntryBase, IEntry<LegWorkfileEntry>
	{
		[From(0)]
		[FK(typeof(LegAccount), true)]
		public override string AccountCode { get; set; }
		[From(1)]
		public override decimal Amount { get; set; }
		[From(2)]
		public decimal GSTAmount { get; set; }
		[From(3)]
		public decimal JournalAmount { get; set; }
		[From(4)]
		public override string TransactionNote { get; set; }
		[From(5)]
		[FK("TaxGSTCategory", false)]
		public string TaxGSTCode { get; set; }

		[From(6)]
		public override string Code { get; set; }
		[From(7)]
		public override string Description { get; set; }
		[From(8)]
		public override DateTime TransactionDate { get; set; }
		[From(9)]
		public override string GroupNotes { get; set; }
		[From(10)]
		public override string Reference1 { get; set; }
		[From(11)]
		public override string Reference2 { get; set; }


		/// <summary>
		/// Type, LegAccountUniq and LegAccountUniqGST have no column index. Type stays 0 on lines
		/// read from the sheet, and the group sets it to 1 on the control-account lines it creates.
		/// </summary>
		public int Type { get; set; }
		public string LegAccountUniq { get; set; }
		public string LegAccountUniqGST { get; set; }


		protected override decimal GetAmount()
		{
			// Base code that reads the line amount through GetAmount sees JournalAmount here
			// instead of Amount.
			return JournalAmount;
		}

		public override string Insert(Connection conn, string legWorkfileUniq, string legWorkfileGroupUniq, string taxBASTransactionUniq, Action<IDbCommand> addParams = null)
		{
            // ProcName is set before calling base.Insert so that call runs this procedure.
            ProcName = "_LegWorkfileEntrySimpleInsert_WB";

			// Amount is sent as @AmountIncGST, with GSTAmount passed separately.
			return base.Insert(conn, legWorkfileUniq, legWorkfileGroupUniq, taxBASTransactionUniq, cmd => cmd
				.AddParam("@Type", Type)
				.AddParam("@LegAccountUniq", LegAccountUniq)
				.AddParam("@LegAccountUniqGST", LegAccountUniqGST)
				.AddParam("@TaxGSTCode", TaxGSTCode)
				.AddParam("@GSTAmount", GSTAmount)
				.AddParam("@AmountIncGST", Amount));
		}

		protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
		{
			base.OnValidate(conn, dataCheckerCache);

			// Only Amount is checked here; GSTAmount and JournalAmount are not.
			if (Amount != Math.Round(Amount, 2))
				Writebacks.AddError(conn, this, () => Amount, "The Amount is not rounded to 2 decimal places.");


		}


	}

}
