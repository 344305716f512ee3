/*
 * Holds a purchasing location: a code, a parent location, and separate delivery and invoice
 * address blocks, each ending in suburb, post code, phone, fax and contact fields. Validation runs
 * the base checks first. It then tests the delivery and the invoice pair of post code and suburb
 * independently through ValidateSuburb, which may query the Suburb table. Errors are added rather
 * than thrown, so one location can collect several.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

using md.Library;
using CalreTix.Writebacks.Crd;
using System.Reflection;


namespace CalreTix.Writebacks.Pur
{
    /// <summary>
    /// Purchasing Locations.
    /// </summary>
    public class PurLocation : BasicBase
    {
        [From(0), Uniq]
        public string Code { get; set; }

        [From(1)]
        public string Description { get; set; }

        [From(2),FK("LocationType", true)]
        public string LocationTypeCode { get; set; }

        /// <summary>
        /// LocationCodeParent points at another location through the FK name 'Location' rather than
        /// through typeof(PurLocation).
        /// </summary>
        [From(3), FK("Location", true)]
        public string LocationCodeParent { get; set; }
        
        [From(4)]
        public string DelAddress1 { get; set; }

        [From(5)]
        public string DelAddress2 { get; set; }

        [From(6)]
        public string DelAddress3 { get; set; }

        [From(7)]
        public string SuburbCodeDel { get; set; }

        [From(8)]
        public string PostCodeDel { get; set; }

        [From(9)]
        public string DelPhone { get; set; }

        [From(10)]
        public string DelFax { get; set; }

        [From(11)]
        public string DelContact { get; set; }

        [From(12)]
        public string InvAddress1 { get; set; }

        [From(13)]
        public string InvAddress2 { get; set; }

        [From(14)]
        public string InvAddress3 { get; set; }

        [From(15)]
        public string SuburbCodeInv { get; set; }

        [From(16)]
        public string PostCodeInv { get; set; }

        [From(17)]
        public string InvPhone { get; set; }

        [From(18)]
        public string InvFax { get; set; }

        [From(19)]
        public string InvContact { get; set; }

        [From(20), FK(typeof(CrdAnalysis), true)]
        public string CrdAnalysisCode { get; set; }

        public static DataChecker FK
        {
            get
            {
                return new DataChecker<PurLocation>("Unknown <fname> '<value>'");
            }
        }

        protected override void OnValidate(Connection conn, System.Collections.Generic.Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            base.OnValidate(conn, dataCheckerCache);
            // Each call passes property expressions, not values, so ValidateSuburb can both read
            // the field and name it when it adds an error.
            this.ValidateSuburb(conn, () => this.PostCodeDel, () => this.SuburbCodeDel);
            this.ValidateSuburb(conn, () => this.PostCodeInv, () => this.SuburbCodeInv);
        }

        private void ValidateSuburb(Connection conn, Expression<Func<object>> postCodeFunc, Expression<Func<object>> suburbCodeFunc)
        {
            // Compiling and invoking the expressions yields the current strings; the cast holds
            // because all four properties passed in are strings.
            var postCode = (string)postCodeFunc.Compile().Invoke();
            var suburbCode = (string)suburbCodeFunc.Compile().Invoke();

            // Leaving both empty is allowed, so an address block may omit its suburb and post code
            // entirely.
            if (string.IsNullOrEmpty(postCode) && string.IsNullOrEmpty(suburbCode))
                return;

            // When only one of the two is filled, the error goes on the filled field: PostCodeDel
            // '2000' with an empty SuburbCodeDel reports against PostCodeDel.
            if (string.IsNullOrEmpty(suburbCode) && !string.IsNullOrEmpty(postCode))
            {
                this.AddError(conn, postCodeFunc, "If Post Code is filled out Suburb must also be filled out.");
            }
            else if (string.IsNullOrEmpty(postCode) && !string.IsNullOrEmpty(suburbCode))
            {
                this.AddError(conn, suburbCodeFunc, "If Suburb is filled out Post Code must also be filled out.");
            }
            else
            {
                // The SQL uses positional '?' placeholders, so the AddParam order (post code, then
                // suburb) must match their order in the WHERE clause.
                var cnt = conn.FetchCount("SELECT COUNT(*) FROM Suburb WHERE PostCode = ? AND Suburb = ?", cmd => { cmd.AddParam("@PostCode", postCode); cmd.AddParam("@Suburb", suburbCode); });

                // Any matching row passes; zero rows report the unknown pair against the suburb
                // field.
                if (cnt <= 0)
                    this.AddError(conn, suburbCodeFunc, string.Format("Unknown Suburb/PostCode combination, '{0}' / '{1}'", suburbCode, postCode));
            }
        }
    }
}
