/*
 * Holds one ledger account code row read from columns 0 to 24, together with the table that owns
 * all such rows. Validation runs three kinds of check against the other rows in the same table:
 * that link and year-end codes exist, that account types match along a link, and that link chains
 * don't loop. The Set methods turn raw cell values into stored ones, supplying defaults for blank
 * or null input. The table sets every row's Parent before processing. After saving, it sends each
 * row's two link columns through a stored procedure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CalreTix.Writebacks.Leg
{
	public class LegAccountCode : BasicBase
	{
		[From(0), Uniq] public string AccountCode { get; set; }
		[From(1)] public string Description { get; set; }
		[From(2), DbEnum(0)] public int? AccountType { get; set; }
		[From(3), DbEnum(0)] public int? DefaultSign { get; set; }
		[From(4)] public int? ZeroAtYearEnd { get; set; }
		[From(5), DbEnum(0)] public int? BankAccountType { get; set; }
		[From(6), FK(typeof(PayBankAccount), true)] public string BankAccountCode { get; set; }
		[From(7)] public string LinkToLegAccountCode { get; set; }
		[From(8), DbEnum(1)] public int? LinkToSameCompanyLevel { get; set; }
		[From(9)] public string YearEndLegAccountCode { get; set; }
		[From(10)] public int? GroupLevel { get; set; }
		[From(11), DbEnum] public int? AccountLevel { get; set; }
		[From(12)] public string Selection { get; set; }
		[From(13)] public string ReportFlag1 { get; set; }
		[From(14)] public string ReportFlag2 { get; set; }
		[From(15)] public string ReportFlag3 { get; set; }
		[From(16)] public string ReportFlag4 { get; set; }
		[From(17)] public string ReportFlag5 { get; set; }
		[From(18)] public string ReportFlag6 { get; set; }
		[From(19)] public string ReportFlag7 { get; set; }
		[From(20)] public string ReportFlag8 { get; set; }
		[From(21)] public string ReportFlag9 { get; set; }
		[From(22), DbEnum(0)] public int? BudgetStatus { get; set; }
		[From(23)] public decimal? BudgetIncrease { get; set; }
		[From(24), DbEnum(0)] public int? LinkToCompanyLevel { get; set; }

		// Pseudo properties
		public LegAccountCodes Parent { get; set; }

		/// <summary>
		/// Each check adds its own errors and does not stop the others, so one row can collect
		/// several errors before the base validation runs.
		/// </summary>
		protected override void OnValidate(Connection conn, Dictionary<System.Reflection.PropertyInfo, DataChecker> dataCheckerCache)
		{
			ValidateCircularReference(conn);
			ValidateLinkToLegAccountCode(conn);
			ValidateYearEndLegAccountCode(conn);
			base.OnValidate(conn, dataCheckerCache);
		}

		private void ValidateLinkToLegAccountCode(Connection conn)
		{
			ValidateLegAccountCodeCommon(conn, LinkToLegAccountCode, () => LinkToLegAccountCode);
			var linkedAccount = Parent.Codes.FirstOrDefault(x => x.AccountCode == LinkToLegAccountCode);
			if (linkedAccount != null)
			{
				// Types 0, 1 and 2 must each link to a type-1 account. A row of any other type,
				// such as 3, has its link checked only for existence.
				if (AccountType == /*Posting*/0 && linkedAccount.AccountType != /*Totalling*/1)
				{
					Writebacks.AddError(conn, this, () => AccountType, $"A Posting account '{AccountCode}' must only link to a Totalling Account. It is linking to '{LinkToLegAccountCode}' which is not a Totalling Account.");
				}
				if (AccountType == /*Totalling*/1 && linkedAccount.AccountType != /*Totalling*/1)
				{
					Writebacks.AddError(conn, this, () => AccountType, $"A Totalling account '{AccountCode}' must only link to another Totalling Account. It is linking to '{LinkToLegAccountCode}' which is not a Totalling Account.");
				}
				if (AccountType == /*Heading*/2 && linkedAccount.AccountType != /*Totalling*/1)
				{
					Writebacks.AddError(conn, this, () => AccountType, $"A Heading account '{AccountCode}' must only link to a Totalling Account. It is linking to '{LinkToLegAccountCode}' which is not a Totalling Account.");
				}
			}
		}

		private void ValidateYearEndLegAccountCode(Connection conn)
		{
			ValidateLegAccountCodeCommon(conn, YearEndLegAccountCode, () => YearEndLegAccountCode);
		}

		private void ValidateLegAccountCodeCommon(Connection conn, string accountCodeValue, System.Linq.Expressions.Expression<Func<string>> func)
		{
			// A null or empty code is accepted without a check. Otherwise the match uses
			// string.Equals, which is case-sensitive, so "acc1" does not match "ACC1".
			if (!string.IsNullOrEmpty(accountCodeValue))
			{
				if (!Parent.Codes.Any(x => string.Equals(x.AccountCode, accountCodeValue)))
					Writebacks.AddError(conn, this, func, $"{accountCodeValue} is an unrecognised Account Code. Must be a value listed in the Account Code column.");
			}
		}

		private void ValidateCircularReference(Connection conn)
		{
			var path = ValidateCircularReference(new LegAccountCode[] { });
			if (path != null)
			{
				// Passes the codes along the path and the " => " separator to Aggregate to build
				// the path text shown in the error.
				var accountCodePath = path.Select(x => x.AccountCode).Aggregate(" => ");
				Writebacks.AddError(conn, this, () => LinkToLegAccountCode, $"Circular reference detected! Circular references are not allowed. The path is: {accountCodePath}");
			}
		}

		/// <summary>
		/// Follows LinkToLegAccountCode from row to row, carrying the rows visited so far. It
		/// returns the path on reaching a code already visited, and null when a link names no row
		/// in the table. Example: A links to B and B links to A; validating A visits A, then B,
		/// then meets A again. A chain that runs into a loop further on, such as A to B to C to B,
		/// also returns a path, so A is reported as well. The walk always ends, because each step
		/// either stops or adds a new row, and the table is finite.
		/// </summary>
		private IEnumerable<LegAccountCode> ValidateCircularReference(IEnumerable<LegAccountCode> accountCodes)
		{
			if (accountCodes.Any(x => string.Equals(x.AccountCode, AccountCode)))
				return accountCodes.Union(new[] { this });

			var nextAccountCode = Parent.Codes.FirstOrDefault(x => string.Equals(x.AccountCode, LinkToLegAccountCode));
			if (nextAccountCode != null)
				return nextAccountCode.ValidateCircularReference(accountCodes.Union(new[] { this }));

			return null;
		}

		public void SetBankAccountCode(string value, Connection conn)
		{
			// An empty cell is stored as null, the same as a missing value; conn is not used.
			BankAccountCode = string.IsNullOrEmpty(value) ? null : value;
		}

		public void UpdateLegAccountLinks(Connection conn)
		{
			// Runs once per row from PostSaveProcess, sending the row's code and both link codes,
			// either of which may be null.
			conn.ExecuteScalarProc("_LegAccountCodeUpdate_WB", cmd =>
			{
				cmd.AddParam("@AccountCode", AccountCode);
				cmd.AddParam("@LinkToLegAccountCode", LinkToLegAccountCode);
				cmd.AddParam("@YearEndLegAccountCode", YearEndLegAccountCode);
			});
		}

		public void SetZeroAtYearEnd(string value, Connection conn)
		{
			// 0 is paired with "No" and "Balance Sheet", 1 with "Yes" and "Profit & Loss", and
			// Null(0) is given for the null case; the result is applied to value.
			this.CreateConversion(conn, () => ZeroAtYearEnd)
				.Null(0)
				.Add(0, "No", "Balance Sheet")
				.Add(1, "Yes", "Profit & Loss")
				.Convert(this, value);
		}

		public void SetAccountLevel(int? value, Connection conn)
		{
			// The passed number itself is never stored; only its null-ness matters. The result
			// depends on AccountType already being set. Example: value 5 with AccountType 2 gives
			// 1. With a non-null value and AccountType 4, AccountLevel keeps its previous value.
			if (!value.HasValue)
				AccountLevel = 0;
			if (AccountType == 0 || AccountType == 3)
				AccountLevel = 0;
			if (AccountType == 1 || AccountType == 2)
				AccountLevel = 1;
		}

		public void SetSelection(string value, Connection conn)
		{
			// A blank cell takes the three-letter code for types 0, 1 and 2. For any other type,
			// the blank input is kept as it came.
			if (string.IsNullOrEmpty(value))
			{
				switch (AccountType)
				{
					case 0: Selection = "POS"; break;
					case 1: Selection = "TOT"; break;
					case 2: Selection = "HED"; break;
					default: Selection = value; break;
				}
			}
			else
				Selection = value;
		}

		public void SetGroupLevel(int? value, Connection conn)
		{
			// Null becomes 0; any given number is kept.
			GroupLevel = !value.HasValue ? 0 : value;
		}

		public void SetBudgetIncrease(decimal? value, Connection conn)
		{
			BudgetIncrease = !value.HasValue ? 0 : value;
		}

		/// <summary>
		/// Gives a new checker on each read, using the same message template as LegAccount.FK.
		/// </summary>
		public static DataChecker FK { get { return new DataChecker<LegAccountCode>("Unknown <fname> '<value>'"); } }
	}

	public class LegAccountCodes : Table<LegAccountCode>
	{
		public LegAccountCodes(Connection conn) : base(conn) { }

		public IEnumerable<LegAccountCode> Codes => Rows.Select(x => x.Object);

		/// <summary>
		/// Gives every row a back-reference to this table, which the validation and the link checks
		/// need.
		/// </summary>
		protected override void PreProcess(Connection conn)
		{
			foreach (var code in Codes)
				code.Parent = this;
		}

		/// <summary>
		/// Writes the link columns for every row in a separate pass after the save.
		/// </summary>
		protected override void PostSaveProcess(Connection conn)
		{
			foreach (var code in Codes)
				code.UpdateLegAccountLinks(conn);
		}
	}
}
