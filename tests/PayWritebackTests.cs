/*
 * Seeds a small pay schema, with schedule FN, persons P1 and P2 employed on it with classification
 * RN, cost centres, a pay item, a leave definition, a tax table and a termination reason. It then
 * pushes CSV rows through the Writebacks hooks the same way for every test. Run finds the hook's
 * PreProcess and PostProcess methods by name, validates first and saves only when validation
 * recorded nothing. It returns the recorded errors as text, so each test asserts either that text
 * or a scalar queried back from the saved tables. A rejected batch therefore never reaches
 * PostProcess, which is why several tests can assert that no rows were written.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CalreTix.Writebacks;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The Pay and PayCurrentPay writebacks, run through their hooks as the example host runs them.
    /// </summary>
    public class PayWritebackTests : CareDbTests
    {
        public PayWritebackTests() : base("Main")
        {
            // Later tests rely on P1 and P2 both being employees on FN with classification RN, and
            // on P3, P4 and P9 not being persons yet.
            Query(@"INSERT INTO PayPeriodSchedule (Code) VALUES ('FN');
                    INSERT INTO Person (PersonId, Surname) VALUES ('P1', 'Smith'), ('P2', 'Jones');
                    INSERT INTO PayEmployee (PersonUniq, PayPeriodScheduleUniq) VALUES ('1', '1'), ('2', '1');
                    INSERT INTO PayClassification (Code) VALUES ('RN');
                    INSERT INTO PayEmployeeClass (PersonUniq, PayClassificationUniq) VALUES ('1', '1'), ('2', '1');
                    INSERT INTO PayCostCentre (Code) VALUES ('CC1'), ('CC2');
                    INSERT INTO PayPayItem (Code) VALUES ('ORD');
                    INSERT INTO PayLeaveType (Code) VALUES ('AL');
                    INSERT INTO PayLeaveDefinition (Code, PayLeaveTypeUniq) VALUES ('AL1', '1');
                    INSERT INTO PayTaxTable (Code) VALUES ('2');
                    INSERT INTO PayTerminationReason (Description, AtoCessationCode) VALUES ('Resigned', 'V');");
        }

        /// <summary>Validates the rows (under a header F0, F1, ...) with the hook and, with no error, saves them; gives the errors.</summary>
        string Run(string hook, string table, params string[] rows)
        {
            // Builds a header of F0 up to Fn-1, taking the count from the first row. For example
            // "S1,Split,CC1,60" gives "F0,F1,F2,F3", which is why the error texts below name
            // columns such as F0, F2 and F3.
            var header = string.Join(",", Enumerable.Range(0, rows[0].Split(',').Length).Select(i => "F" + i));
            // The header line goes first, followed by the rows in order, so a row's index in the
            // status list is its place among the given rows, counted from 0.
            var context = Writeback(table, new[] { header }.Concat(rows).ToArray());
            // A hook that throws reaches here wrapped in TargetInvocationException and is
            // swallowed, so the errors it recorded before throwing are still returned.
            // AFailingHeaderRollsTheBatchBack depends on this.
            try
            {
                // The hook is looked up as a public static method and invoked with a null target.
                // A misspelt hook name makes GetMethod return null, and the test then fails with
                // an exception that the catch below does not handle.
                typeof(Writebacks).GetMethod(hook + "PreProcess").Invoke(null, new object[] { context });
                // PostProcess runs only when validation recorded no status at all, so one bad row
                // keeps every row of the batch unsaved.
                if (context.writebackStatusList.Count == 0)
                    typeof(Writebacks).GetMethod(hook + "PostProcess").Invoke(null, new object[] { context });
            }
            catch (TargetInvocationException) { }
            // Gives "rowIndex: description" lines joined by "\n", and an empty string when nothing
            // was recorded, which the tests compare against "".
            return string.Join("\n", context.writebackStatusList.Select(x => x.rowIndex + ": " + x.description));
        }

        /// <summary>
        /// Builds a row of count cells from (index, value) pairs, leaving every other cell empty.
        /// For example Cells(4, 1, "a") fills only cell 1 and yields ",a,,". Indexes must be ints
        /// and values strings, and an odd number of values throws.
        /// </summary>
        static string Cells(int count, params object[] values)
        {
            var cells = new string[count];
            for (int i = 0; i < values.Length; i += 2)
                cells[(int)values[i]] = (string)values[i + 1];
            return string.Join(",", cells);
        }

        /// <summary>
        /// Each case gives the table, its rows, a scalar query over what was saved and the expected
        /// scalar. The expected value is compared by Equals, so the int 2 must match the type Query
        /// returns for that column. The PaySplit rows 60 and 40 for S1 add up to 100, so both land
        /// as data of one split. The PayEmployee_v3 result is five columns run together with no
        /// separator.
        /// </summary>
        public static IEnumerable<object[]> PayTables => new[]
        {
            new object[] { "PaySplit", new[] { "S1,Split,CC1,60", "S1,Split,CC2,40" },
                "SELECT group_concat(c.Code || ' ' || d.Percentage) FROM PaySplit s JOIN PaySplitData d ON d.PaySplitUniq = s.PaySplitUniq JOIN PayCostCentre c ON c.PayCostCentreUniq = d.PayCostCentreUniq",
                "CC1 60,CC2 40" },
            new object[] { "PayEmployeeClassExpLoad", new[] { "P1,RN,Experience,2024-01-01,2,10.5,20,0,1,2,3,4,5" }, "SELECT ExpTypeFlag FROM PayEmployeeClassExpLoad", 2 },
            new object[] { "PayEmployee_v3", new[] { Cells(83, 0, "P3", 3, "Lee", 15, "FN", 21, "123456782", 22, "Resigned", 23, "1", 69, "0", 70, "1", 72, "0", 73, "0", 77, "0", 80, "Voluntary cessation") },
                "SELECT TaxCode || TaxTreatmentCode || CessationCode || IncomeStreamType || RoundingFlag FROM PayEmployee WHERE TaxCode IS NOT NULL",
                "2RTXXXXVSAW1" },
        };

        /// <summary>
        /// The generic OnTableWriteback hook must accept each case with no error before its saved
        /// value is checked.
        /// </summary>
        [Theory]
        [MemberData(nameof(PayTables))]
        public void TheGenericWritebackSavesPayTables(string table, string[] rows, string sql, object saved)
        {
            Assert.Equal("", Run("OnTableWriteback", table, rows));
            Assert.Equal(saved, Query(sql));
        }

        [Fact]
        public void AnExperienceLoadNeedsExactlyOneLinkOfThePersonToTheClassification()
        {
            // Adds classification EN, which P1 has no link to, and a second link of P2 to RN. P1's
            // row then has no link and P2's row has two, so both rows fail.
            Query("INSERT INTO PayClassification (Code) VALUES ('EN'); INSERT INTO PayEmployeeClass (PersonUniq, PayClassificationUniq) VALUES ('2', '1')");

            Assert.Equal("0: Person and Classification combination is does not exist.\n1: Person and Classification combination is does not exist.",
                Run("OnTableWriteback", "PayEmployeeClassExpLoad", "P1,EN,Experience,2024-01-01,2,10.5,20,0,1,2,3,4,5", "P2,RN,Experience,2024-01-01,2,10.5,20,0,1,2,3,4,5"));
        }

        [Fact]
        public void ANonDigitTaxFileNumberIsInvalidAndBlankSeniorAndMedicareSettingsCountAsNone()
        {
            // Tax table '4' is added because the row with the non-digit number is expected to be
            // saved under TaxCode 4. Both rows save with no error, so an invalid number changes
            // the stored codes rather than refusing the row, while the valid number gives code 2.
            Query("INSERT INTO PayTaxTable (Code) VALUES ('4')");

            Assert.Equal("", Run("OnTableWriteback", "PayEmployee_v3", Cells(83, 0, "P3", 3, "Lee", 15, "FN", 21, "12345678X", 23, "1", 69, "0", 70, "1"),
                Cells(83, 0, "P4", 3, "Kim", 15, "FN", 21, "123456782", 23, "1", 69, "0", 70, "1")));
            Assert.Equal("4 NAXXXX,2 RTXXXX", Query("SELECT group_concat(TaxCode || ' ' || TaxTreatmentCode) FROM PayEmployee WHERE TaxCode IS NOT NULL"));
        }

        [Fact]
        public void OneLeaveDefinitionOfATypeOnAClassificationMayHaveAFlagSetToYes()
        {
            // AL2 shares leave type 1 with AL1, so both rows link RN to the same type with F3 set
            // to Yes and each row is reported.
            Query("INSERT INTO PayLeaveDefinition (Code, PayLeaveTypeUniq) VALUES ('AL2', '1')");

            Assert.Equal("0: Another Leave Definition already has F3 set to Yes. There cannot be more than one linked Leave Type on a Classification which has F3 set to Yes.\n"
                + "1: Another Leave Definition already has F3 set to Yes. There cannot be more than one linked Leave Type on a Classification which has F3 set to Yes.",
                Run("OnTableWriteback", "PayClassificationLeave", "RN,AL1,,Yes,No,,Yes", "RN,AL2,,Yes,,,No"));
        }

        [Fact]
        public void LeaveThatOverlapsSavedLeaveOfTheEmployeeIsRefused()
        {
            // Saves leave from 1 to 5 July for P1. The next batch starts on 5 July, so P1's row
            // overlaps by one day, while P2 has no saved leave and passes. Because of P1's error
            // the whole batch stays unsaved.
            Assert.Equal("", Run("OnTableWriteback", "PayEmployeeLeaveHistory", "P1,AL,2024-07-01,2024-07-05,38"));

            Assert.Equal("0: There is already a Leave that overlaps the date range 05/07/2024 to 08/07/2024 for Employee 'P1'.",
                Run("OnTableWriteback", "PayEmployeeLeaveHistory", "P1,AL,2024-07-05,2024-07-08,15", "P2,AL,2024-07-05,2024-07-08,15"));
        }

        [Fact]
        public void ACompanysAbnIsElevenDigitsWhoseWeightedSumDividesBy89()
        {
            // Row 0 passes because '-' is allowed. Row 1 fails on its spaces, and row 2 has eleven
            // digits but fails the weighted check. Row 3's ten digits give two messages on the
            // same row, and the blank ABN of row 4 gives none.
            Assert.Equal("1: Only digits and '-' are allowed.\n2: '51824753557' is not a valid ABN\n"
                + "3: '5182475355' is not of the required length (11, not including '-').\n3: '5182475355' could not be validated.",
                Run("OnTableWriteback", "PayCompany", "C1,One,51-824-753-556", "C2,Two,51 824 753 556", "C3,Three,51824753557", "C4,Four,5182475355", "C5,Five,"));
        }

        [Fact]
        public void PayItemsAreSavedUnderOneHeaderPerPersonAndDeleted()
        {
            // The expected totals work out as 7.5 × 30.10 + 2 = 227.75 for P1's two lines under
            // one header and 1 × 10 for P2, so the line with a blank rate adds its quantity alone.
            Assert.Equal("", Run("PayCurrentPayWriteback", "PayCurrentPayitem", "P1,RN,CC1,ORD,7.5,30.10,,FN", "P1,RN,CC2,ORD,2,,,FN", "P2,RN,,ORD,1,10,,FN"));
            Assert.Equal("P1 227.75,P2 10", Query("SELECT group_concat(PersonId || ' ' || RealTotal) FROM PayCurrentHeader"));

            // The split must exist before the v2 hook can resolve S1 in its ninth cell.
            Query("INSERT INTO PaySplit (Code) VALUES ('S1')");
            Assert.Equal("", Run("PayCurrentPay_v2Writeback", "PayCurrentPayitem_v2", "P2,RN,CC1,ORD,4,20,,FN,S1"));
            Assert.Equal("P2 S1", Query("SELECT PersonId || ' ' || PaySplitCode FROM PayCurrentPayitem WHERE PaySplitCode IS NOT NULL"));

            Assert.Equal("", Run("PayCurrentPayDeleteWriteback", "PayCurrentPayitemDelete", "P1"));
            // Deleting P1 removes both of P1's lines and keeps the two P2 lines saved by the
            // earlier batches.
            Assert.Equal("P2,P2", Query("SELECT group_concat(PersonId) FROM PayCurrentPayitem"));
        }

        [Theory]
        [InlineData("S2,Split,CC1,60", "S2,Split,CC2,30", "1: The percentages of F0 'S2' add up to 90, not 100.")]
        [InlineData("S2,Split,CC1,50", "S2,Split,CC1,50", "1: F2 'CC1' appears more than once in this pay split.")]
        public void ASplitMustAddUpToAHundredWithEachCostCentreOnce(string row1, string row2, string error)
        {
            // Both cases report on the second row, where the split is complete: 60 + 30 = 90 in
            // the first case, and CC1 repeated in the second. No PaySplitData row may be written.
            Assert.Contains(error, Run("OnTableWriteback", "PaySplit", row1, row2));
            Assert.Equal(0, Query("SELECT COUNT(*) FROM PaySplitData"));
        }

        [Fact]
        public void APayItemWhosePersonIsNotAnEmployeeOnItsPeriodIsRefused()
        {
            // P9 is not a person, so the row can also carry other errors, hence Contains.
            Assert.Contains("1: Person Id P9 and Period FN is not a valid combination.", Run("PayCurrentPayWriteback", "PayCurrentPayitem", "P1,RN,,ORD,1,,,FN", "P9,RN,,ORD,1,,,FN"));
            // MN now exists as a schedule, but P1 is employed only on FN.
            Query("INSERT INTO PayPeriodSchedule (Code) VALUES ('MN')");
            Assert.Equal("0: Person Id P1 and Period MN is not a valid combination.", Run("PayCurrentPay_v2Writeback", "PayCurrentPayitem_v2", "P1,RN,,ORD,1,,,FN,", "P1,RN,,ORD,1,,,MN,"));
            // Neither batch may leave any pay item behind.
            Assert.Equal(0, Query("SELECT COUNT(*) FROM PayCurrentPayitem"));
        }

        [Fact]
        public void AFailingHeaderRollsTheBatchBack()
        {
            // Lets P1's header insert and makes P2's header abort inside the same batch.
            Query("CREATE TRIGGER care.Refuse BEFORE INSERT ON PayCurrentHeader WHEN NEW.PersonId = 'P2' BEGIN SELECT RAISE(ABORT, 'header refused'); END");

            Assert.Contains("header refused", Run("PayCurrentPayWriteback", "PayCurrentPayitem", "P1,RN,,ORD,1,,,FN", "P2,RN,,ORD,1,,,FN"));
            // P1's header and both items must be gone too, so the batch is saved as one unit that
            // rolls back entirely.
            Assert.Equal("0/0", Query("SELECT COUNT(*) FROM PayCurrentHeader") + "/" + Query("SELECT COUNT(*) FROM PayCurrentPayitem"));
        }
    }
}
