/*
 * Describes a standing journal by a Uniq code, with its transaction type, account type and sign at
 * From(0) to From(4); ResResidentStandJournal validates its rates against this journal's rate
 * rows.
 */
using md.Types;
using md.Library;


namespace CalreTix.Writebacks.Res
{
        public class ResStandingJournal : BasicBase
        {
            [From(0), Uniq]
            public string Code { get; set; }

            [From(1)]
            public string Description { get; set; }

            [From(2), FK(typeof(ResTransType), true)]
            public string ResTransTypeCode { get; set; }

            [From(3), DbEnum]
            public int? AccountType { get; set; }

            [From(4), DbEnum]
            public int? JournalSign { get; set; }

            /// <summary>
            /// The [Inner] rates part continues this class's indices with From(5) and From(6).
            /// </summary>
            [Inner]
            public ResStandJrnlRates JournalRates { get; set; }

            public static DataChecker FK
            {
                get
                {
                    return new DataChecker<ResStandingJournal>("Unknown <fname> '<value>'");
                }
            }

    }
}
