/*
 * Validates dissections so that each dissection's entry percentages total exactly 100. The
 * table-level OnValidate loads every stored entry, overlays the worksheet rows on the same keys
 * and sums each dissection. It reports a mismatch on each worksheet row of that dissection, then
 * runs the base validation. Each entry must also name exactly one of a LegCompany or a LegAccount
 * code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using md.Types;
using System.Reflection;
using System.Linq.Expressions;
using CalreTix.Writebacks.Leg;

namespace CalreTix.Writebacks.Crd
{
    public class CrdDissectionTable : Table<CrdDissection>
    {
        public CrdDissectionTable(Connection conn) : base(conn) { }

        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            // Maps dissection code to an inner map of company-or-account code to percentage. The
            // totals below are summed from the inner values.
            Dictionary<string, Dictionary<string, decimal>> dissEntryCache = new Dictionary<string, Dictionary<string, decimal>>();

            // buffer existing records from database
            object[][] records = conn.ExecuteReader(
                 @"SELECT 
                        CrdDissection.CrdDissectionUniq,
                        CrdDissection.Code,
                        CrdDissection.Description,
                        CrdDissectEntry.CrdDissectEntryUniq,
                        (SELECT TOP 1 FullCompanyCode FROM LegCompany WHERE LegCompanyUniq = CrdDissectEntry.legcompanyuniq),
                        (SELECT TOP 1 FullAccountCode FROM LegAccount WHERE LegAccountUniq = CrdDissectEntry.legaccountuniq),
                        CrdDissectEntry.Percentage 
                    FROM CrdDissection
                    INNER JOIN CrdDissectEntry ON CrdDissection.CrdDissectionUniq = CrdDissectEntry.CrdDissectionUniq",
                cmd => { });

            // Reads positions 1, 4, 5 and 6 of each row: the dissection code, the resolved company
            // and account codes, and the percentage.
            records.MakeObjects(
                x =>
                {
                    string dissectionCode = (string)x[1].GetDbValue();
                    string companyCode = (string)x[4].GetDbValue();
                    string accountCode = (string)x[5].GetDbValue();
                    decimal percentage = (decimal)x[6].GetDbValue();

                    // The entry is keyed by its company code, or by its account code when the
                    // company code is absent.
                    dissEntryCache.AddOrUpdate(dissectionCode, Extensions.Coalesce(companyCode, accountCode), percentage);
                }
            );

            // combine with records from worksheet
            Rows.Select(x => x.Object).ForEach(
                x =>
                {
                    // Worksheet rows use the same keys, so a row matching a stored entry of the
                    // same dissection and code stands in its place, as the error text in
                    // ValidateSum says. A row with neither code is keyed under string.Empty.
                    dissEntryCache.AddOrUpdate(x.Code, Extensions.Coalesce(x.CrdDissectionEntry.CompanyCode, x.CrdDissectionEntry.AccountCode) ?? string.Empty, x.CrdDissectionEntry.Percentage);
                }
            );

            // Runs after every worksheet row is merged, so each total reflects the whole
            // worksheet. dissEntryCache[x.Code] exists because the loop above added that code.
            // Example: stored D1 entries A 60 and B 40, plus a worksheet row D1/B 50, give 60 + 50
            // = 110, and every worksheet row of D1 gets the error.
            Rows.Select(x => x.Object).ForEach(
                x =>
                {
                    x.ValidateSum(conn, dissEntryCache[x.Code].Sum(y => y.Value));
                });

            base.OnValidate(conn, dataCheckerCache);
        }
    }

    public class CrdDissection : BasicBase
    {
        [From(0)]
        [Uniq]
        public string Code { get; set; }

        [From(1)]
        public string Description { get; set; }

        [Inner]
        public CrdDissectionEntry CrdDissectionEntry { get; set; }

        public void ValidateSum(Connection conn, decimal total)
        {
            // Exact decimal comparison, so 99.99 and 100.01 both fail.
            if (total != 100)
                this.AddError(conn, () => Code, string.Format(@"Percentages for Dissection '{0}' does not add up to 100. Current sum is {1:#.00}. Please note this also includes records that already exist in the database and are not being overwritten.", Code, total));
        }

        public static DataChecker FK
        {
            get { return new DataChecker<CrdDissection>("Unknown <fname> '<value>'"); }
        }
    }

    public class CrdDissectionEntry : BasicBase
    {
        [From(2)]
        [FK(typeof(LegCompany), IsDynamicFK = true)]
        public string CompanyCode { get; set; }

        [From(3)]
        [FK(typeof(LegAccount), IsDynamicFK = true)]
        public string AccountCode { get; set; }

        [From(4)]
        public decimal Percentage { get; set; }

        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            base.OnValidate(conn, dataCheckerCache);

            // Exactly one code is required, and both the missing and the doubled case are reported
            // on CompanyCode. Example: company "C1" with account "A1" gets the not-both error.
            if (string.IsNullOrEmpty(CompanyCode) && string.IsNullOrEmpty(AccountCode))
                this.AddError(conn, () => CompanyCode, string.Format("Either {0} or {1} must be supplied.", GetFriendlyName(conn, () => CompanyCode), GetFriendlyName(conn, () => AccountCode)));
            else if (!string.IsNullOrEmpty(CompanyCode) && !string.IsNullOrEmpty(AccountCode))
                this.AddError(conn, () => CompanyCode, string.Format("Only {0} or {1} needs to be supplied, not both.", GetFriendlyName(conn, () => CompanyCode), GetFriendlyName(conn, () => AccountCode)));
        }
    }
}
