/*
 * Describes a workfile header, with a code, a description and RowCount, whose Inner entry carries
 * one transaction line: person, accommodation, transaction type, effect date, amounts, reference,
 * notes, account type, rate and units. The entry's Set methods round money and unit values to two
 * places. Validation rejects a header whose Code already exists.
 */
using System.Collections.Generic;
using System.Reflection;

namespace CalreTix.Writebacks.Res
{
    public class ResWorkfile_v9830026 : BasicBase
    {
        /// <summary>
        /// The header takes positions 10 to 12, after the entry's 0 to 9, so both classes share one
        /// numbering with no overlap.
        /// </summary>
        [From(10), Uniq]
        public string                                  Code                { get; set; } 
        [From(11)]
        public string                                  Description         { get; set; } 
        [From(12)]
        public int                                     RowCount            { get; set; } 
        [Inner]
        public ResWorkfileEntry_v9830026               Entry               { get; set; } 

        public class ResWorkfileEntry_v9830026 : BasicBase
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
            [From(8)]
            public decimal                                 RateAmount          { get; set; }
            [From(9)]
            public decimal                                 Units               { get; set; }

            public void SetAmount(decimal amount, Connection conn)
            {
                // decimal.Round with no mode given rounds halves to the even digit: 2.345 becomes
                // 2.34 and 2.355 becomes 2.36. RateAmount and Units below follow the same rule.
                Amount = decimal.Round(amount, 2);
            }

            public void SetRateAmount(decimal amount, Connection conn)
            {
                RateAmount = decimal.Round(amount, 2);
            }

            public void SetUnits(decimal units, Connection conn)
            {
                Units = decimal.Round(units, 2);
            }
        }

        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            ValidateCode(conn);
        }

        private void ValidateCode(Connection conn)
        {
            // A new checker is created on each call; CheckDoesNotExist tests Code against existing
            // ResWorkfile_v9830026 records and reports the message with the code in place of
            // <value>.
            new DataChecker<ResWorkfile_v9830026>("Workfile Code '<value>' already exists.").CheckDoesNotExist(conn, this, () => Code, false);
        }
    }
}
