/*
 * Maps a four-column row onto account code, report title, category code and sub-category code,
 * with foreign-key attributes on the first three. Validation calls the base validation first, then
 * checks category and sub-category as a pair. A DataChecker for SubCategoryCode is created once in
 * the shared cache and reused on later calls. The two codes are joined with '|' and looked up
 * against a join of ReportCategory and ReportSubCategory. A pair that is not found records an
 * error against CategoryCode.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace CalreTix.Writebacks.Leg
{
    public class LegAccountCodeReportCategories : BasicBase
    {
        [From(0)]
        [FK(typeof(LegAccountCode), true)]
		public string AccountCode { get; set; }

        [From(1)]
        [FK("LegReportDefinition", true)]
        public string ReportTitle { get; set; }

        [From(2)]
        [FK("ReportCategory", true)]
        public string CategoryCode { get; set; }

        [From(3)]
        public string SubCategoryCode { get; set; }

        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            base.OnValidate(conn, dataCheckerCache);

            //special validation of SubCategoryCode - needs both CategoryCode and SubCategoryCode together
            DataChecker dataChecker = null;

            var propInfo = GetType().GetProperty("SubCategoryCode");
            // The cache is shared between calls, so the checker is added only when no entry named
            // SubCategoryCode exists yet. Adding it again with the same key would make
            // Dictionary.Add throw.
            if (!dataCheckerCache.Any(x => x.Key.Name == "SubCategoryCode"))
            {
                dataChecker = new DataChecker(
                      "ReportCategory INNER JOIN ReportSubCategory ON ReportCategory.Id = ReportSubCategory.ReportCategoryId",
                      "ReportCategory.Code + '|' + ReportSubCategory.Code",
                      "Unknown <pname> '<value>'",
                      ""); //code | sub-code          
                dataCheckerCache.Add(propInfo, dataChecker);
            }
            
            // The lookup goes by property name, not by the propInfo key, so an entry with that
            // name is reused whoever added it.
            dataChecker = dataCheckerCache.First(x => x.Key.Name == propInfo.Name).Value;
            ValidateSubCategoryCode(conn, dataChecker);
        }        

        private void ValidateSubCategoryCode(Connection conn, DataChecker dataCheckerCategoryAndSub)
        {
            // For example, CategoryCode "A1" and SubCategoryCode "B2" give "A1|B2". This must
            // equal ReportCategory.Code + '|' + ReportSubCategory.Code for some joined row. A null
            // part concatenates as an empty string.
            var categoryAndSubCode = CategoryCode + "|" + SubCategoryCode;
            var result = dataCheckerCategoryAndSub.Exists(conn, categoryAndSubCode);
            // Only the first item of the returned tuple decides validity.
            if (!result.Item1)
                Writebacks.AddError(conn, this, () => CategoryCode, "The combination of category '" + CategoryCode + "' and sub category '" + SubCategoryCode + "' is not valid.");
        }
    }
}
