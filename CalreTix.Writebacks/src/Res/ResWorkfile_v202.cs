/*
 * Maps each spreadsheet row to a workfile header plus one inner entry read from the same row. The
 * header takes the columns after the entry's, and the entry takes columns 0 to 7. The entry's
 * amount is rounded as it is set. Validation then checks only that the header code is new.
 */
using System.Collections.Generic;
using System.Reflection;

namespace CalreTix.Writebacks.Res
{
    /// <summary>
    /// Same layout as the other workfile but without the rate and units columns, so the header
    /// moves to columns 8 to 10.
    /// </summary>
    public class ResWorkfile_v202 : BasicBase
    {
        /// <summary>
        /// The entry uses columns 0 to 7, so the header indexes start at 8. Adding an entry column
        /// means moving these three up so no index is shared.
        /// </summary>
        [From(8), Uniq]
        public string                                  Code                { get; set; } 
        [From(9)]
        public string                                  Description         { get; set; } 
        [From(10)]
        public int                                     RowCount            { get; set; } 
        [Inner]
        public ResWorkfileEntry_v202                   Entry               { get; set; } 

        public class ResWorkfileEntry_v202 : BasicBase
        {
            [From(0), FK("Person", false)]
            public string                                  PersonId            { get; set; }
            [From(1), FK(typeof(ResAccommodation), true)]
            public string                                  ResAccommodationCode        { get; set; }
            [From(2), FK(typeof(ResTransType), false)]
            public string                                  ResTranTypeCode     { get; set; }
            [From(3)]
            public System.DateTime                         EffectDate          { get; set; }
            [From(4)]
            public decimal                                 Amount              { get; set; }
            [From(5)]
            public string                                  Reference           { get; set; }
            [From(6)]
            public string                                  Notes               { get; set; }
            [From(7)]
            public string                                  AccountType         { get; set; }

            /// <summary>
            /// Banker's rounding to 2 places, so 1.005 becomes 1.00.
            /// </summary>
            public void SetAmount(decimal amount, Connection conn)
            {
                // The stored Amount never keeps more than two decimal places; for example 12.3456
                // becomes 12.35.
                Amount = decimal.Round(amount, 2);
            }
        }

        /// <summary>
        /// The base validation is not called. Only the code uniqueness check runs.
        /// </summary>
        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            ValidateCode(conn);
        }

        private void ValidateCode(Connection conn)
        {
            // CheckDoesNotExist reports an error against Code when that code is already stored.
            // The code's value fills the <value> placeholder in the message.
            new DataChecker<ResWorkfile_v202>("Workfile Code '<value>' already exists.").CheckDoesNotExist(conn, this, () => Code, false);
        }
    }
}
