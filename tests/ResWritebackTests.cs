/*
 * Seeds accommodation, location, suburb, class, bank, person and subsidy rows, then saves or
 * validates Res rows built by Csv. Every row has 130 columns named C0 to C129, which is why error
 * texts name columns such as C0 and C3. Tests check either the status list's rows, columns and
 * texts or the values queried back after saving.
 */
using System;
using System.Linq;
using CalreTix.Writebacks;
using md.Schema.Process;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The Res writebacks through the plug-in's hooks, on records made as the example host makes them from a CSV
    /// whose header is C0, C1, ...
    /// </summary>
    public class ResWritebackTests : CareDbTests
    {
        public ResWritebackTests() : base("Main")
        {
            // The 8.25 maximum interest takes effect on 2024-01-01, before every admission date
            // used below.
            foreach (var sql in new[] { "INSERT INTO ResTransType (Code) VALUES ('ACC')", "INSERT INTO ResAccommodation (Code) VALUES ('A1')",
                "INSERT INTO ResLocation (Code, AccommodationCode) VALUES ('L1', 'A1')", "INSERT INTO Suburb (Suburb, PostCode) VALUES ('Richmond', '3121')",
                "INSERT INTO ResRCSClass (Code) VALUES ('H1')", "INSERT INTO PayBank (BSB) VALUES ('063-000')", "INSERT INTO Person (PersonId) VALUES ('P1')",
                "INSERT INTO ResACFISubsidySettings (EffectDate, MaximumInterest) VALUES ('2024-01-01', 8.25)" })
                Query(sql);
        }

        /// <summary>The CSV of the rows: header C0..C129, then each row given as "column=value;...".</summary>
        static string[] Csv(params string[] rows)
        {
            // Each "column=value" pair sets one cell. Values must not contain ';', '=' or ',',
            // column numbers must not repeat, and numbers above 129 are dropped.
            var cells = rows.Select(r => r.Split(';').Select(c => c.Split('=')).ToDictionary(c => int.Parse(c[0]), c => c[1]));
            return new[] { string.Join(",", Enumerable.Range(0, 130).Select(i => "C" + i)) }
                .Concat(cells.Select(r => string.Join(",", Enumerable.Range(0, 130).Select(i => r.ContainsKey(i) ? r[i] : "")))).ToArray();
        }

        [Fact]
        public void AResidentsDepositInterestIsTheMaximumInForceAtAdmission()
        {
            // Admission on 2024-07-01 takes the 8.25 rate, and 365000 × 8.25% / 365 = 82.5 a day.
            Saved("ResResident_v6", Csv("0=P6;17=Richmond;18=3121;21=2024-07-01;24=A1;77=365000"));

            Assert.Equal("8.25 82.5", Query("SELECT DepositInterestRate || ' ' || AccommodationChargeAmount FROM ResResidentAHRCS"));
        }

        [Fact]
        public void AStaysDailyAccommodationChargeComesFromItsDepositUnlessGiven()
        {
            // The first stay derives 365000 × 5% / 365 = 50 from its deposit, and the second keeps
            // its given 55.2.
            Saved("ResResidentAHRCS", Csv("0=P1;1=A1;3=2024-07-01;12=2024-07-01;40=365000;42=5", "0=P1;1=A1;3=2024-08-01;9=55.2;12=2024-07-01;40=365000;42=5"));

            Assert.Equal("50,55.2", Query("SELECT group_concat(AccommodationCharge) FROM ResResidentAHRCS"));
        }

        [Fact]
        public void WorkfileIsSavedWithItsEntries()
        {
            // The second entry lacks the description and other cells, so the workfile takes them
            // from the first row.
            var context = Writeback("ResWorkfile", Csv("0=P1;1=A1;2=ACC;3=2024-07-31;4=1909.765;5=JUL;8=WF1;9=July fees", "0=P1;2=ACC;3=2024-07-31;4=-100;8=WF1"));

            Writebacks.ResWorkfileWritebackPreProcess(context);
            Assert.Empty(context.writebackStatusList);
            Writebacks.ResWorkfileWritebackPostProcess(context);

            Assert.Equal(2, context.writebackStatusList.recordsAffected);
            // 1909.765 is stored as 1909.76, and the total 1909.76 − 100 = 1809.76. Entries are
            // numbered from 0 in row order.
            Assert.Equal("July fees 1809.76", Query("SELECT Description || ' ' || TotalAmount FROM ResWorkfile WHERE Code = 'WF1'"));
            Assert.Equal("0 1909.76,1 -100", Query("SELECT group_concat(SequenceNum || ' ' || Amount) FROM ResWorkfileEntry WHERE ResWorkfileCode = 'WF1'"));
        }

        [Fact]
        public void InnerObjectsAreValidatedWithTheirParent()
        {
            var context = Validated("ResResident", Csv("0=P2;7=X;24=A9;39=Z;47=2024-07-01"));

            // The error at column 48 is expected before those at the resident's own columns 7, 24
            // and 39.
            Assert.Equal(new[] { 48, 7, 24, 39 }, context.writebackStatusList.Select(x => x.colIndex));
        }

        [Fact]
        public void AResidentsUnknownLocationOrBankIsReportedAtItsColumn()
        {
            var context = Validated("ResResident", Csv("0=P2;25=L9;56=999999"));

            Assert.Equal(new[] { 25, 56 }, context.writebackStatusList.Select(x => x.colIndex));
            // The unknown BSB is reported in dashed form, and both messages label the value with
            // the C0 column name.
            Assert.Equal(new[] { "Unknown C0 'L9'", "Unknown C0 '999-999'" }, context.writebackStatusList.Select(x => x.description));
        }

        [Fact]
        public void DisplayValuesAreConvertedToStoredValues()
        {
            var context = Validated("ResAccommodation_v2", Csv("0=A2;3=y;11=Monthly;12=YES", "0=A4;3=Maybe"));

            var status = Assert.Single(context.writebackStatusList);
            Assert.Equal(new[] { 1, 3 }, new[] { status.rowIndex, status.colIndex });
            Assert.Equal("C3 can only be one of these options: Yes, Y, No or N", status.description);

            // Only the valid row is left, and saving is run directly. The four stored columns are
            // compared run together.
            context.writebackDataList.records.RemoveAt(1);
            Writebacks.OnTableWritebackPostProcess(context);
            Assert.Equal("1021", Query("SELECT IncludeFirstDay || IncludeLastDay || PeriodType || RCSIncludeFirstDay FROM ResAccommodation WHERE Code = 'A2'"));
        }

        [Fact]
        public void AWorkfileWhoseEntriesFailLeavesNothingSaved()
        {
            // Refuses negative entries, so the second entry fails after the workfile and the first
            // entry were inserted.
            Query("CREATE TRIGGER care.RefuseCredits BEFORE INSERT ON ResWorkfileEntry WHEN NEW.Amount < 0 BEGIN SELECT RAISE(ABORT, 'Credits refused'); END");
            var context = Writeback("ResWorkfile", Csv("0=P1;2=ACC;3=2024-07-31;4=10;8=WF1", "0=P1;2=ACC;3=2024-07-31;4=-10;8=WF1"));

            Assert.ThrowsAny<Exception>(() => Writebacks.ResWorkfileWritebackPostProcess(context));

            Assert.Contains(context.writebackStatusList, x => x.rowIndex == 1 && x.description.Contains("Credits refused"));
            // Neither table keeps a row, so the workfile and its entries are saved as one unit.
            Assert.Equal(0, Query("SELECT COUNT(*) FROM ResWorkfile"));
            Assert.Equal(0, Query("SELECT COUNT(*) FROM ResWorkfileEntry"));
        }
    }
}
