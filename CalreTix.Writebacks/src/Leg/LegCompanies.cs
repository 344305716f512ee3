/*
 * Reads the company-code segment layout from the first LegInfo row, which holds a depth and up to
 * ten segment sizes whose sum is the required code length. It then links every company to this
 * table and assigns each company a level. The level is the number of segments its asterisk-free
 * code spans. Codes of full length are split into a parent prefix and their own segment.
 * LegCompany validation relies on CompanyLength and GetPrevious being set up here first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using md.Types;
using md.Types.Writeback;
using md.Library;


namespace CalreTix.Writebacks.Leg
{
    public class LegCompanies : Table<LegCompany>
    {
        public LegCompanies(Connection conn) : base(conn) { }

        public int CompanyLength { get; set; }
        public int CompanyDepth { get; set; }

        protected override void PreProcess(Connection conn)
        {
            const string infoSql = @"SELECT FIRST accountcompanydepth, accountcompanysize1, accountcompanysize2, accountcompanysize3, 
                                       accountcompanysize4, accountcompanysize5, accountcompanysize6, accountcompanysize7, 
                                       accountcompanysize8, accountcompanysize9, accountcompanysize10 FROM LegInfo";

            var infoLine = conn.ExecuteReader(infoSql).First();
            // Skip(1) drops the depth column. A missing or DBNull size counts as 0, so an unused
            // segment adds nothing to the total length.
            var lengthsArray = infoLine.Skip(1).Select(x => Convert.ToInt32(x == null || x == DBNull.Value ? 0 : x)).ToArray();
            CompanyDepth = (int)(infoLine[0] == null || infoLine[0] == DBNull.Value ? 0 : infoLine[0]);
            CompanyLength = lengthsArray.Sum();


            // setup parent link

            Companies.ForEach(x => x.Parent = this);
            

            // get the CompanyLevel values

            Companies.Where(x => x.FullCompanyCodeNoAsterisk.Length == 0)
                     .ForEach(x => x.CompanyLevel = 0);

            // Trace with sizes 2, 3: the asterisk-free code "AB" has length 2, which is within the
            // running total 2, so its level is 1. "ABCDE" first exceeds 2 and then fits within 5,
            // so its level is 2. A code longer than the sum of all sizes gets no level here.
            foreach (var row in Companies.Where(x => x.FullCompanyCodeNoAsterisk.Length > 0))
            for (int i = 0, tot = 0; i < lengthsArray.Length; i++)
            {
                tot += lengthsArray[i];
                if (row.FullCompanyCodeNoAsterisk.Length <= tot)
                {
                    row.CompanyLevel = i + 1;
                    break;
                }
            }


            // get the ParentCompanyPart amd CompanyCode values

            foreach (var row in Companies.Where(x => x.FullCompanyCode.Length == CompanyLength))
            {
                // Only codes exactly CompanyLength long reach this point. Shorter codes keep
                // whatever ParentCompanyPart and CompanyCode they already had.
                row.ParentCompanyPart = GetParentCompanyCode(row, lengthsArray);
                row.CompanyCode       = GetCompanyCode(row, lengthsArray);
            }
        }

        /// <summary>
        /// Takes the code prefix covered by the segments before the row's level. With sizes 2, 3,
        /// "ABCDE" at level 2 gives "AB". At level 1 or 0 the prefix is empty and "*" is returned
        /// instead.
        /// </summary>
        private string GetParentCompanyCode(LegCompany row, int[] companySize)
        {
            var startLength = companySize.Take(Math.Max(row.CompanyLevel - 1, 0)).Sum();
            var value       = row.FullCompanyCode.Substring(0, Math.Max(startLength, 0));
            return string.IsNullOrEmpty(value) ? "*" : value;
        }

        /// <summary>
        /// Starts after the earlier segments and takes the row's own segment size, with a minimum
        /// of 1. With sizes 2, 3, "ABCDE" at level 2 gives Substring(2, 3), which is "CDE". Level 0
        /// uses the first segment's size.
        /// </summary>
        private string GetCompanyCode(LegCompany row, int[] companySize)
        {
            var startLength  = companySize.Take(Math.Max(row.CompanyLevel - 1, 0)).Sum();
                    
            return row.FullCompanyCode.Substring(startLength, Math.Max(companySize[Math.Max(row.CompanyLevel - 1, 0)], 1));
        }

        public IEnumerable<LegCompany> Companies =>
            Rows.Select(x => x.Object);

        /// <summary>
        /// Returns the row just before the given one in table order, or null when the row is first
        /// or not found.
        /// </summary>
        public LegCompany GetPrevious(LegCompany row) =>
            Companies.TakeWhile(x => x != row).LastOrDefault();
    }
}
