/*
 * Assigns a standing journal to a resident with a rate and a manual amount, and validation checks
 * that the rate matches one of the journal's own rate rows.
 */
using System.Collections.Generic;

using md.Library;
using System.Reflection;


namespace CalreTix.Writebacks.Res
{
    public class ResResidentStandJournal : BasicBase
    {
        [From(0), FK(typeof(ResResident), true)]
        public string PersonId { get; set; }

        [From(1), FK(typeof(ResStandingJournal), true)]
        public string JournalCode { get; set; }

        [From(2)]
        public decimal JournalRate { get; set; }

        [From(3)]
        public decimal ManualAmount { get; set; }

        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            ValidateJournalRate(conn);
        }

        private void ValidateJournalRate(Connection conn)
        {
            // Joins each journal to its rate rows and counts those whose Amount equals JournalRate
            // exactly: a journal with rates 10.00 and 12.50 accepts 12.5 and rejects 11.
            var cnt = conn.FetchCount(@"SELECT COUNT(*) FROM ResStandingJournal st
                  INNER JOIN ResStandJrnlRates rt ON st.ResStandingJournalUniq = rt.ResStandingJournalUniq
                  WHERE st.Code = ?
                  AND rt.Amount = ?", cmd => cmd.AddParam("Code", JournalCode).AddParam("Amount", JournalRate));

            // One match or more passes, so duplicate rate rows don't cause an error.
            if (cnt <= 0)
                this.AddError(conn, () => JournalRate, string.Format("Journal Code {0} and Rate {1} is not a valid combination.", JournalCode, JournalRate));
        }
    }
}
