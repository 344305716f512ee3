/*
 * Holds a clearing house fund read from eleven positional columns, unique on Code, with contact
 * and address details and an optional IgnoreBeforeDate. Validation checks only the address: suburb
 * and post code must be given together, and when both are given the pair must exist in the Suburb
 * table. Each failure is reported through Writebacks.AddError against the field at fault, so
 * validation adds errors rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;

namespace CalreTix.Writebacks.Pay
{
    public class PayClearingHouseFund : BasicBase
    {
        [From(0)]
        [Uniq]
        public string Code { get; set; }

        [From(1)]
        public string Description { get; set; }

        [From(2)]
        public string CompanyName { get; set; }

        [From(3)]
        public string Website { get; set; }

        [From(4)]
        public string Email { get; set; }

        [From(5)]
        public string Phone { get; set; }

        [From(6)]
        public string Address1 { get; set; }

        [From(7)]
        public string Address2 { get; set; }

        [From(8)]
        public string SuburbCode { get; set; }

        [From(9)]
        public string PostCode { get; set; }

        [From(10)]
        public DateTime?  IgnoreBeforeDate { get; set; }

        /// <summary>
        /// Each read of this property builds a new checker for this type with the given message
        /// template.
        /// </summary>
        public static DataChecker FK
        {
            get 
            {
                return new DataChecker<PayClearingHouseFund>("Unknown <fname> '<value>'");
            }
        }

        /// <summary>
        /// Runs the suburb check alone; base.OnValidate is not called from this override.
        /// </summary>
        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            ValidateSuburb(conn);
        }

        private void ValidateSuburb(Connection conn)
        {
            // Both fields empty is accepted, since there is no address location to check.
            if (string.IsNullOrEmpty(PostCode) && string.IsNullOrEmpty(SuburbCode))
                return;
            if (string.IsNullOrEmpty(SuburbCode) && !string.IsNullOrEmpty(PostCode))
            {
                Writebacks.AddError(conn, this, () => PostCode, "If Post Code is filled out Suburb must also be filled out.");
            }
            else if (string.IsNullOrEmpty(PostCode) && !string.IsNullOrEmpty(SuburbCode))
            {
                Writebacks.AddError(conn, this, () => SuburbCode, "If Suburb is filled out Post Code must also be filled out.");
            }
            else
            {
                // Both are filled here; the record passes only if a Suburb row has this exact
                // PostCode and Suburb pair, and the parameters are added in the same order as the
                // ? placeholders.
                var count = conn.FetchCount("SELECT COUNT(*) FROM Suburb WHERE PostCode = ? AND Suburb = ?", 
                    cmd =>  
                    {
                        cmd.AddParam("@PostCode", PostCode);
                        cmd.AddParam("@Suburb", SuburbCode);
                    });
                // A count of zero puts the error on SuburbCode and quotes both values.
                if(count <= 0)
                    Writebacks.AddError(conn, this, () => SuburbCode, $"Unknown Suburb/PostCode combination, '{SuburbCode}' / '{PostCode}'");
            }

        }

    }
}
