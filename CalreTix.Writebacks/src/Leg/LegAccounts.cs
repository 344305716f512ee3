/*
 * Holds a table of LegAccount rows in which the first four rows carry layout rather than data: a
 * numbered row, a row of company codes, a formula row and a header row. PreProcess captures those
 * four rows and links every row back to this table. Saving then writes only the rows after them.
 * Company codes are read by reflection from the captured company-code row, so PreProcess must run
 * before CompanyCodeFromColumnNumber or MaxCompanyCode are used.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using md.Types;
using md.Types.Writeback;
using md.Library;


namespace CalreTix.Writebacks.Leg
{
    public class LegAccounts : Table<LegAccount>
    {
        public LegAccounts(Connection conn) : base(conn) { }

        protected LegAccount NumberedRow { get; set; }
        protected LegAccount CompanyCodeRow { get; set; }
        protected LegAccount TableFormulaRow { get; set; }
        protected LegAccount TableHeaderRow { get; set; }

        /// <summary>
        /// Assumes at least four rows are present. Every row gets Parent set, including the four
        /// layout rows.
        /// </summary>
        protected override void PreProcess(Connection conn)
        {
            NumberedRow = Rows[0].Object;
            CompanyCodeRow = Rows[1].Object;
            TableFormulaRow = Rows[2].Object;
            TableHeaderRow = Rows[3].Object;
            foreach (var row in AccountLinkRows)
                row.Parent = this;
        }

        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            base.OnValidate(conn, dataCheckerCache);
        }

        /// <summary>
        /// Rows outside ActualAccountLinkRows, which are the four layout rows, are never saved.
        /// </summary>
        protected override void SaveInternal(Connection conn, Row<LegAccount> row)
        {
            if (ActualAccountLinkRows.Contains(row.Object))
                row.Object.Save(conn);
        }

        public IEnumerable<LegAccount> ActualAccountLinkRows => AccountLinkRows.Skip(4);
        public IEnumerable<LegAccount> AccountLinkRows => Rows.Select(x => x.Object);


        /// <summary>
        /// The property name is built from the number, so columnNumber 3 reads CompanyCode3. The
        /// number must match an existing CompanyCodeN property.
        /// </summary>
        public string CompanyCodeFromColumnNumber(int columnNumber)
        {
            var pi = CompanyCodeRow.GetType().GetProperty("CompanyCode" + columnNumber);
            return (string)pi.GetValue(CompanyCodeRow);
        }

        /// <summary>
        /// Returns the key before the first empty company code in the order CompanyIndexProperties
        /// yields. For example, keys 1, 2, 3 with code 3 empty give 2. If no code is empty, the
        /// largest key is returned.
        /// </summary>
        public int MaxCompanyCode
        {
            get
            {
                foreach (var kvp in LegAccount.CompanyIndexProperties)
                {
                    var companyCode = (string)kvp.Value.GetValue(CompanyCodeRow);
                    if (string.IsNullOrEmpty(companyCode))
                        return kvp.Key - 1;
                }
                return LegAccount.CompanyIndexProperties.Select(x => x.Key).Max();
            }
        }
    }
}
