/*
 * Carries the resident's accommodation history fields at From(24), 26, 28 to 32, 51 and 52,
 * embedded in ResResident through its [Inner] ResResidentAccomHist property.
 */
using CalreTix.Common;
using md.Types;
using md.Library;


namespace CalreTix.Writebacks.Res
{
        public class ResResidentAccomHist_All : BasicBase
        {
            [From(24), FK(typeof(ResAccommodation), true)]
            public string AccomCode { get; set; }

            [From(26), FK("ResEntryType", true)]
            public string EntryType { get; set; }

            /// <summary>
            /// Private Ward Flag
            /// </summary>
            [From(28), DbEnum(Is.None)]
            public int POWFlag { get; set; }

            /// <summary>
            /// Respite Flag
            /// </summary>
            [From(29), DbEnum(Is.None)]
            public int RespiteFlag { get; set; }

            /// <summary>
            /// Government Flag
            /// </summary>
            [From(30), DbEnum(Is.None)]
            public int GovtDept { get; set; }
            /// <summary>
            /// Care Need Assessment
            /// </summary>
            [From(31), DbEnum(Is.None)]
            public int ACATStatus { get; set; }

            /// <summary>
            /// Income and assets (a.k.a MBS)
            /// </summary>
            [From(32)]
            public decimal? AssessedAssets { get; set; }

            /// <summary>
            /// These two flags are int?, unlike the four plain-int flags above, which can't hold
            /// null.
            /// </summary>
            [From(51), DbEnum(Is.None)]
            public int? FinanciallyAssessed { get; set; }

            [From(52), DbEnum(Is.None)]
            public int? PostMarch2008Entry { get; set; }

            public void SetAssessedAssets(decimal? value, Connection conn)
            {
                // A missing value becomes 0, so after this setter AssessedAssets is never null:
                // null stores 0 and 1500.50 stays 1500.50. conn is not used.
                this.AssessedAssets = value ?? 0;
            }
        }
}
