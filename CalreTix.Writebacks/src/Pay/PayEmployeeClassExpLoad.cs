/*
 * Row shape for experience levels, hour counts and dollar totals held against a person's
 * classification. ExpTypeFlag is converted from text through a lookup. Validation runs the base
 * checks and then requires exactly one PayEmployeeClass row for the person and classification.
 */
using System;
using System.Collections.Generic;

namespace CalreTix.Writebacks.Pay
{
    public class PayEmployeeClassExpLoad: BasicBase
    {
        [From(0), FK(typeof(PayEmployee), true)]
        public string PersonId { get; set; }
        [From(1), FK(typeof(PayClassification), true)]
        public string ClassificationCode { get; set; }
        [From(2)]
        public int ExpTypeFlag { get; set; }
        [From(3)]
        public DateTime? ExpDate { get; set; }
        [From(4)]
        public int ExpLevel { get; set; }
        [From(5)]
        public decimal ExpHoursOpen { get; set; }
        [From(6)]
        public decimal ExpHoursHere { get; set; }
        [From(7)]
        public decimal ExpHoursExtnl { get; set; }
        [From(8)]
        public decimal CurrYrLoad { get; set; }
        [From(9)]
        public decimal CurrYrBase { get; set; }
        [From(10)]
        public decimal CurrPayLoad { get; set; }
        [From(11)]
        public decimal CurrPayBase { get; set; }
        [From(12)]
        public decimal TermBasisDollars { get; set; }

        public void SetExpTypeFlag(string value, Connection conn)
        {
            // The text goes through a LookupChecker on PayEmployeeClass's ExpTypeFlag; whenever
            // Check returns null the flag is stored as 0.
            ExpTypeFlag = (int?)new LookupChecker(this, conn, "ExpTypeFlag", "PayEmployeeClass", false, false).Check(value, (string)null, false) ?? 0;
        }

        protected override void OnValidate(Connection conn, Dictionary<System.Reflection.PropertyInfo, DataChecker> dataCheckerCache)
        {
            base.OnValidate(conn, dataCheckerCache);
            ValidatePersonClassification(conn);
        }

        private void ValidatePersonClassification(Connection conn)
        {
            // Here the person is found by PersonId in Person directly. The two ? markers bind by
            // position: person id, then classification code.
            int count = conn.FetchCount(@"SELECT COUNT(*) 
                                           FROM PayEmployeeClass 
                                           WHERE PersonUniq = (SELECT TOP 1 PersonUniq FROM Person WHERE PersonId = ?)
                                           AND PayClassificationUniq = (SELECT TOP 1 PayClassificationUniq FROM PayClassification WHERE Code = ?)",
                                           cmd => cmd.AddParam("@PersonId", PersonId)
                                                     .AddParam("@ClassificationCode", ClassificationCode));
            // The count must be exactly 1, so both a missing pairing and a duplicate fail, with
            // the error attached to PersonId.
            if (count != 1)
            {
                Writebacks.AddError(conn, this, () => PersonId, "Person and Classification combination is does not exist.");
            }
        }
    }
}
