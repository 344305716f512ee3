/*
 * Groups simple GST journal lines and generates a balancing line per GST control account, both
 * before validation and again before insert. Each sheet line (Type 0 with an account code) is
 * resolved to acquisition and supply control accounts through account, company and ABN-details
 * lookups. UpdateGSTControlAccount then sums the matching GSTAmount values and adds, updates or
 * removes a Type 1 line. ValidateAmounts requires every JournalAmount, generated lines included,
 * to total zero.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using CalreTix.Common;

namespace CalreTix.Writebacks.Leg.LegWorkfile.SimpleGST
{
	public class LegWorkfileGroup : LegWorkfileGroupBase<LegWorkfileEntry>
	{
		/// <summary>
		/// Column 8 is also the entry's TransactionDate and the header's WorkfileDate, so all three
		/// share one cell.
		/// </summary>
		[Uniq]
		[From(8)]
		public override DateTime GroupDate { get; set; }
		[Uniq]
		[From(9)]
		public override string GroupNotes { get; set; }
		[Uniq]
		[From(10)]
		public override string Reference1 { get; set; }
		[Uniq]
		[From(11)]
		public override string Reference2 { get; set; }


		private CachedGetter<ABNDetails, string> m_abnGetter;
		private CachedGetter<Company, string> m_companyGetter;
		private CachedGetter<Account, string> m_accountGetter;


		public override void ValidateAmounts(Connection conn)
		{
			// Generated control lines count here. Sheet lines of 100 and -110 plus a generated
			// control line of 10 total 0 and pass.
			if (Items.Sum(x => x.JournalAmount) != 0)
				Writebacks.AddError(conn, "Total Journal Amount of records does not equal 0.", RecordIndex, 1);
		}

		class Account
		{
			public string LegAccountUniq { get; set; }
			public string FullAccountCode { get; set; }
			public string LegCompanyUniq { get; set; }
			/// <summary>
			/// Only the first returned row is used. No row yields null, which GetLegAccountUniqGST
			/// treats as no control account.
			/// </summary>
			public static Account GetBy(Connection conn, string fullAccountCode)
			{
				var sql = @"	SELECT LegAccountUniq, FullAccountCode, LegCompanyUniq
								FROM LegAccount
								WHERE FullAccountCode = ?";

				var rows = conn.ExecuteReader(sql, cmd => cmd.AddParam("@FullAccountCode", fullAccountCode));
				if (!rows.Any())
					return null;

				var legAccountUniq = rows[0][0];
				var accFullAccountCode = rows[0][1];
				var legCompanyUniq = rows[0][2];

				return new Account
				{
					LegAccountUniq = GetString(legAccountUniq),
					FullAccountCode = GetString(accFullAccountCode),
					LegCompanyUniq = GetString(legCompanyUniq)
				};
			}
		}

		class Company
		{
			public string LegCompanyUniq { get; set; }
			public string CompanyCode { get; set; }
			public string LegAccountUniqGSTSS { get; set; }
			public string LegAccountUniqGSTAcq { get; set; }
			public string TaxABNDetailsUniq { get; set; }
			public static Company GetBy(Connection conn, string legCompanyUniq)
			{
				var sql = @"	SELECT LegCompanyUniq, CompanyCode, LegAccountUniqGSTSS, LegAccountUniqGSTAcq, TaxABNDetailsUniq
								FROM LegCompany
								WHERE LegCompanyUniq = ?";

				var rows = conn.ExecuteReader(sql, cmd => cmd.AddParam("@LegCompanyUniq", legCompanyUniq));
				if (!rows.Any())
					return null;

				var legCompanyUniqUniq = rows[0][0];
				var companyCode = rows[0][1];
				var legAccountUniqGSTSS = rows[0][2];
				var legAccountUniqGSTAcq = rows[0][3];
				var taxABNDetailsUniq = rows[0][4];

				return new Company
				{
					LegCompanyUniq = GetString(legCompanyUniqUniq),
					CompanyCode = GetString(companyCode),
					LegAccountUniqGSTSS = GetString(legAccountUniqGSTSS),
					LegAccountUniqGSTAcq = GetString(legAccountUniqGSTAcq),
					TaxABNDetailsUniq = GetString(taxABNDetailsUniq),
				};
			}
		}

		class ABNDetails
		{
			public string TaxABNDetailsUniq { get; set; }
			public string Abn { get; set; }
			public string LegAccountUniqGSTSS { get; set; }
			public string LegAccountUniqGSTAcq { get; set; }
			public static ABNDetails GetBy(Connection conn, string taxABNDetailsUniq)
			{
				// The CAST returns Abn as text, which GetString needs because it throws on
				// anything other than a string or null.
				var sql = @"	SELECT TaxABNDetailsUniq, CAST(Abn AS VARCHAR(20)), LegAccountUniqGSTSS, LegAccountUniqGSTAcq
								FROM TaxABNDetails
								WHERE TaxABNDetailsUniq = ?";

				var rows = conn.ExecuteReader(sql, cmd => cmd.AddParam("@TaxABNDetailsUniq", taxABNDetailsUniq));
				if (!rows.Any())
					return null;

				var taxABNDetailsUniqUniq = rows[0][0];
				var abn = rows[0][1];
				var legAccountUniqGSTSS = rows[0][2];
				var legAccountUniqGSTAcq = rows[0][3];

				return new ABNDetails
				{
					TaxABNDetailsUniq = GetString(taxABNDetailsUniqUniq),
					Abn = GetString(abn),
					LegAccountUniqGSTSS = GetString(legAccountUniqGSTSS),
					LegAccountUniqGSTAcq = GetString(legAccountUniqGSTAcq),
				};
			}
		}

		protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
		{
			// Balancing lines are generated first so the base validation runs over an item list
			// that already contains them.
			CreateGSTBalancingRecords(conn);
			
			base.OnValidate(conn, dataCheckerCache);
		}

		public override void Insert(Connection conn, string legWorkfileUniq, Action<IDbCommand> addParams = null)
		{
			// Running this again before insert finds and updates the existing Type 1 lines instead
			// of adding new ones, so unchanged lines produce no duplicates.
			CreateGSTBalancingRecords(conn);

            ProcName = "_LegWorkfileGroupSimpleInsert_WB";
			base.Insert(conn, legWorkfileUniq);
		}

		private void CreateGSTBalancingRecords(Connection conn)
		{
			// Items is replaced inside the loop, but this Where already holds the array from the
			// start of the loop, so newly added lines are not visited.
			foreach (var item in Items.Where(x => !String.IsNullOrEmpty(x.AccountCode) && x.Type == 0))
			{
				if (String.IsNullOrEmpty(item.TaxGSTCode))
					item.LegAccountUniqGST = null;

				//Get account uniq acquisition and service supply accounts
				var legAccountUniqGSTAcq = GetLegAccountUniqGSTAcq(conn, item);
				var legAccountUniqGSTSS = GetLegAccountUniqGSTSS(conn, item);


				// The error is recorded against column 5, the entry's TaxGSTCode index, and
				// processing continues. With both accounts empty, neither branch below does
				// anything.
				if (!String.IsNullOrEmpty(item.TaxGSTCode) && Is.Item(item.TaxGSTCode).In(new[] { "G00", "G10", "G6" }) && String.IsNullOrEmpty(legAccountUniqGSTAcq) && String.IsNullOrEmpty(legAccountUniqGSTSS))
					Writebacks.AddError(conn, "GST balancing accounts have not been setup. This workfile cannot be saved without those.", RecordIndex, 5);


				// When both lookups give the same account, all three categories share one control
				// line. Otherwise G00 and G10 go to the acquisition account and G6 to the supply
				// account.
				if (!String.IsNullOrEmpty(legAccountUniqGSTAcq) && !String.IsNullOrEmpty(legAccountUniqGSTSS) && legAccountUniqGSTAcq == legAccountUniqGSTSS)
				{
					// The sum covers every line in the group, so lines sharing an account all get
					// the same total, and only the first call creates the control line.
					var newGSTAcquisition = UpdateGSTControlAccount(conn, legAccountUniqGSTAcq, GetLegAccountUniqGSTAcq, new[] { "G00", "G10", "G6" });
					if (newGSTAcquisition != 0 && item.LegAccountUniqGST != legAccountUniqGSTAcq && Is.Item(item.TaxGSTCode).In(new[] { "G00", "G10", "G6" }))
						item.LegAccountUniqGST = legAccountUniqGSTAcq;
                }
				else
				{
					if (!String.IsNullOrEmpty(legAccountUniqGSTAcq))
					{
						var newGSTAcq = UpdateGSTControlAccount(conn, legAccountUniqGSTAcq, GetLegAccountUniqGSTAcq, new[] { "G00", "G10" });
						if (newGSTAcq != 0 && item.LegAccountUniqGST != legAccountUniqGSTAcq && Is.Item(item.TaxGSTCode).In(new[] { "G00", "G10" }))
							item.LegAccountUniqGST = legAccountUniqGSTAcq;
					}

					if (!String.IsNullOrEmpty(legAccountUniqGSTSS))
					{
						var newGSTSS = UpdateGSTControlAccount(conn, legAccountUniqGSTSS, GetLegAccountUniqGSTSS, new[] { "G6" });
						if (newGSTSS != 0 && item.LegAccountUniqGST != legAccountUniqGSTSS && Is.Item(item.TaxGSTCode).In(new[] { "G6" }))
							item.LegAccountUniqGST = legAccountUniqGSTSS;
					}
				}
			}
		}

		/// <summary>
		/// Keeps a Type 1 line for the account whose JournalAmount and Amount equal the summed
		/// GSTAmount of matching sheet lines, and returns that sum. It returns 0 for an empty
		/// account or when there is nothing to balance.
		/// </summary>
		private decimal UpdateGSTControlAccount(Connection conn, string legAccountUniqAppliesTo, Func<Connection, LegWorkfileEntry, string> getAppliesTo, params string[] gstCategories)
		{
			if (String.IsNullOrEmpty(legAccountUniqAppliesTo))
				return 0;

			// A line counts only if it is Type 0, has an account code, has a GST code in the given
			// categories and resolves to this same control account.
			var gstSum = Items.Where(x => x.Type == 0 && Is.Item(x.TaxGSTCode).In(gstCategories) && !String.IsNullOrEmpty(x.AccountCode) && getAppliesTo(conn, x) == legAccountUniqAppliesTo).Sum(x => x.GSTAmount);
			var legAccItem = Items.FirstOrDefault(x => x.LegAccountUniq == legAccountUniqAppliesTo && x.Type == 1);	//The GST control account record

			if (gstSum == 0 && legAccItem == null)
				return 0;
			else
			{
				if (gstSum != 0 && legAccItem == null)
				{
					// A new line takes its code from LegAccount, the GST code GZ and the next
					// Sequence. Items.Max is not empty here because a nonzero sum needs at least
					// one line.
					var newItem = new LegWorkfileEntry
					{
						LegAccountUniq = legAccountUniqAppliesTo,
						AccountCode = (string)conn.ExecuteScalar("SELECT FullAccountCode FROM LegAccount WHERE LegAccountUniq = ?", cmd => cmd.AddParam("@LegAccountUniq", legAccountUniqAppliesTo)),
						TaxGSTCode = "GZ",
						Type = 1,
						Sequence = Items.Max(x => x.Sequence) + 1

					};

					var list = Items.ToList();
					list.Add(newItem);
					Items = list.ToArray();

					legAccItem = newItem;
				}

				legAccItem.Type = 1;

				// Example: G10 lines with GSTAmount 10 and 5 on one account sum to 15, so a new
				// control line goes from 0 to 15 in both amounts, and a later run leaves it
				// unchanged.
				if (legAccItem.JournalAmount != gstSum)
				{
					legAccItem.JournalAmount = gstSum;
					legAccItem.Amount = gstSum;
				}

				// Once the matching lines carry no GST, the earlier control line is zeroed and
				// dropped from Items.
				if (gstSum == 0)
				{
					var list = Items.ToList();
					list.Remove(legAccItem);
					Items = list.ToArray();
				}

				return gstSum;
			}
		}

		private string GetLegAccountUniqGSTAcq(Connection conn, LegWorkfileEntry instance)
		{
			return GetLegAccountUniqGST(conn, instance, x => x.LegAccountUniqGSTAcq, x => x.LegAccountUniqGSTAcq);
		}

		private string GetLegAccountUniqGSTSS(Connection conn, LegWorkfileEntry instance)
		{
			return GetLegAccountUniqGST(conn, instance, x => x.LegAccountUniqGSTSS, x => x.LegAccountUniqGSTSS);
		}

		/// <summary>
		/// Walks from account code to company and takes the company's account. When ABN details
		/// exist, it passes the company value first to Extensions.Coalesce with the ABN details'
		/// account. A missing account or company gives null, and missing ABN details leave the
		/// company value.
		/// </summary>
		private string GetLegAccountUniqGST(Connection conn, LegWorkfileEntry instance, Func<Company, string> compLegAccountUniqGetter, Func<ABNDetails, string> taxABNLegAccountUniqGetter)
		{
			string legAccountUniq = null;

			var acc = GetAccountGetter(conn).Get(instance.AccountCode);
			if (acc == null) return legAccountUniq;

			var comp = GetCompanyGetter(conn).Get(acc.LegCompanyUniq);
			if (comp == null) return legAccountUniq;

			legAccountUniq = compLegAccountUniqGetter(comp);

			var tax = GetABNGetter(conn).Get(comp.TaxABNDetailsUniq);
			if (tax == null) return legAccountUniq;

			legAccountUniq = Extensions.Coalesce(legAccountUniq, taxABNLegAccountUniqGetter(tax));

			return legAccountUniq;
		}

		private CachedGetter<ABNDetails, string> GetABNGetter(Connection conn)
		{
			// The lambda captures the connection from the first call, and later calls reuse this
			// getter with that connection.
			return m_abnGetter ?? (m_abnGetter = new CachedGetter<ABNDetails, string>(x => ABNDetails.GetBy(conn, x)));
		}

		private CachedGetter<Company, string> GetCompanyGetter(Connection conn)
		{
			return m_companyGetter ?? (m_companyGetter = new CachedGetter<Company, string>(x => Company.GetBy(conn, x)));
		}

		private CachedGetter<Account, string> GetAccountGetter(Connection conn)
		{
			return m_accountGetter ?? (m_accountGetter = new CachedGetter<Account, string>(x => Account.GetBy(conn, x)));
		}

		private static string GetString(object obj)
		{
			// DBNull from the reader becomes null; a non-string value such as a number throws.
			if (obj == null || obj == DBNull.Value)
				return null;
			else if (obj is string)
				return (string)obj;
			else
				throw new Exception(String.Format("Invalid type {0}", obj.GetType()));
		}
	}
}
