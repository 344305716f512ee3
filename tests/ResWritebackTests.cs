using System;
using System.IO;
using System.Linq;
using System.Reflection;
using CalreTix.Writebacks;
using CareDb;
using md.Schema.Process;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The Res writebacks through the plug-in's hooks, as the example host runs them: records made from a CSV
    /// whose header is C0, C1, ..., validated, then saved when there is no error.
    /// </summary>
    public class ResWritebackTests : IDisposable
    {
        readonly string m_folder = Path.Combine(Path.GetTempPath(), "caredb-" + Guid.NewGuid());

        public ResWritebackTests()
        {
            CareDbConnection.Create(m_folder, "Main");
            Sql("INSERT INTO ResTransType (Code) VALUES ('ACC')", "INSERT INTO ResAccommodation (Code) VALUES ('A1')",
                "INSERT INTO ResLocation (Code, AccommodationCode) VALUES ('L1', 'A1')", "INSERT INTO Suburb (Suburb, PostCode) VALUES ('Richmond', '3121')",
                "INSERT INTO ResRCSClass (Code) VALUES ('H1')", "INSERT INTO PayBank (BSB) VALUES ('063-000')",
                "INSERT INTO ResACFISubsidySettings (EffectDate, MaximumInterest) VALUES ('2024-01-01', 8.25)");
        }

        public void Dispose()
        {
            Directory.Delete(m_folder, true);
        }

        void Sql(params string[] statements)
        {
            foreach (var sql in statements)
                PluginStartTests.Query(m_folder, "Main", sql);
        }

        /// <summary>Each row is "column=value;..."; a failing post-process leaves its errors in the status list.</summary>
        Context Writeback(string table, string hook, params string[] rows)
        {
            var file = Path.Combine(m_folder, "records.csv");
            var cells = rows.Select(r => r.Split(';').Select(c => c.Split('=')).ToDictionary(c => int.Parse(c[0]), c => c[1]));
            File.WriteAllLines(file, new[] { string.Join(",", Enumerable.Range(0, 130).Select(i => "C" + i)) }
                .Concat(cells.Select(r => string.Join(",", Enumerable.Range(0, 130).Select(i => r.ContainsKey(i) ? r[i] : "")))));
            var context = PluginStartTests.Start(m_folder, "DSN-1=Main", "user=admin", "dB=Main");
            Example.Program.Records(context, table, file);
            typeof(Writebacks).GetMethod(hook + "PreProcess").Invoke(null, new object[] { context });
            try
            {
                if (!context.writebackStatusList.Any())
                    typeof(Writebacks).GetMethod(hook + "PostProcess").Invoke(null, new object[] { context });
            }
            catch (TargetInvocationException) { }
            return context;
        }

        [Theory]
        [InlineData("ResResident", "SELECT p.Surname || p.Gender || r.LocationCode || h.POWFlag || c.PensionStatus FROM Person p JOIN ResResident r ON r.PersonUniq = p.PersonUniq"
            + " JOIN ResResidentAccomHist h ON h.PersonUniq = p.PersonUniq JOIN ResResidentAHRCS c ON c.ResResidentAccomHistUniq = h.ResResidentAccomHistUniq",
            "LovelaceFL111", "0=P1;3=Lovelace;4=Female;21=2024-07-01;24=A1;25=L1;28=Yes;36=Pensioner")]
        [InlineData("ResResident_v6", "SELECT DepositInterestRate || ' ' || AccommodationChargeAmount FROM ResResidentAHRCS", "8.25 82.5",
            "0=P6;17=Richmond;18=3121;21=2024-07-01;24=A1;77=365000")]
        [InlineData("ResAccommodation", "SELECT Description FROM ResAccommodation WHERE Code = 'A3'", "West wing", "0=A3;1=West wing;2=ACC")]
        [InlineData("ResLocation", "SELECT AccommodationCode || ResLimit FROM ResLocation WHERE Code = 'L2'", "A12", "0=L2;2=A1;3=2")]
        [InlineData("ResBillingRate", "SELECT r.ChargeLeave || group_concat(h.Amount, ' ') FROM ResBillingRate r JOIN ResBillingRateHist h ON h.ResBillingRateUniq = r.ResBillingRateUniq",
            "161.96 63.1", "0=DAY;3=Away - charge;5=ACC;8=2024-07-01;9=61.96", "0=DAY;3=Away - charge;5=ACC;8=2025-01-01;9=63.10")]
        [InlineData("ResStandingJournal", "SELECT j.JournalSign || ' ' || group_concat(r.RateDescription, ' ') FROM ResStandingJournal j JOIN ResStandJrnlRates r ON r.ResStandingJournalUniq = j.ResStandingJournalUniq",
            "-1 Cut Colour", "0=HAIR;2=ACC;4=Credit;5=25;6=Cut", "0=HAIR;2=ACC;4=Credit;5=40;6=Colour")]
        public void TableWritebackSavesTheResClasses(string table, string query, string saved, params string[] rows)
        {
            var context = Writeback(table, "OnTableWriteback", rows);

            Assert.Empty(context.writebackStatusList);
            Assert.Equal(rows.Length, context.writebackStatusList.recordsAffected);
            Assert.Equal(saved, PluginStartTests.Query(m_folder, "Main", query));
        }

        [Fact]
        public void WorkfileIsSavedWithItsEntries()
        {
            Sql("INSERT INTO Person (PersonId) VALUES ('P1')");

            var context = Writeback("ResWorkfile", "ResWorkfileWriteback",
                "0=P1;1=A1;2=ACC;3=2024-07-31;4=1909.765;5=JUL;8=WF1;9=July fees", "0=P1;2=ACC;3=2024-07-31;4=-100;8=WF1");

            Assert.Empty(context.writebackStatusList);
            Assert.Equal(2, context.writebackStatusList.recordsAffected);
            Assert.Equal("July fees 1809.76", PluginStartTests.Query(m_folder, "Main", "SELECT Description || ' ' || TotalAmount FROM ResWorkfile WHERE Code = 'WF1'"));
            Assert.Equal("1909.76 -100", PluginStartTests.Query(m_folder, "Main", "SELECT group_concat(Amount, ' ') FROM ResWorkfileEntry WHERE ResWorkfileCode = 'WF1'"));
        }

        [Fact]
        public void InnerObjectsAreValidatedWithTheirParent()
        {
            var context = Writeback("ResResident", "OnTableWriteback", "0=P1;7=X;24=A9;39=Z;47=2024-07-01");

            Assert.Equal(new[] { 48, 7, 24, 39 }, context.writebackStatusList.Select(x => x.colIndex));
        }

        [Fact]
        public void UnknownLocationOrBankOfAResidentIsReportedAtItsColumn()
        {
            var context = Writeback("ResResident", "OnTableWriteback", "0=P1;25=L9;56=999999");

            Assert.Equal(new[] { 25, 56 }, context.writebackStatusList.Select(x => x.colIndex));
            Assert.Contains("'L9'", context.writebackStatusList[0].description);
            Assert.Contains("'999-999'", context.writebackStatusList[1].description);
        }

        [Fact]
        public void DisplayValuesAreConvertedToStoredValues()
        {
            Writeback("ResAccommodation_v2", "OnTableWriteback", "0=A2;3=y;11=Monthly;12=YES");

            Assert.Equal("1021", PluginStartTests.Query(m_folder, "Main", "SELECT IncludeFirstDay || IncludeLastDay || PeriodType || RCSIncludeFirstDay FROM ResAccommodation WHERE Code = 'A2'"));
            var status = Assert.Single(Writeback("ResAccommodation_v2", "OnTableWriteback", "0=A4;3=Maybe").writebackStatusList);
            Assert.Equal(3, status.colIndex);
            Assert.Equal("C3 can only be one of these options: Yes, Y, No or N", status.description);
        }

        [Fact]
        public void AWorkfileWhoseEntriesFailLeavesNothingSaved()
        {
            Sql("INSERT INTO Person (PersonId) VALUES ('P1')",
                "CREATE TRIGGER care.RefuseCredits BEFORE INSERT ON ResWorkfileEntry WHEN NEW.Amount < 0 BEGIN SELECT RAISE(ABORT, 'Credits refused'); END");

            var context = Writeback("ResWorkfile", "ResWorkfileWriteback", "0=P1;2=ACC;3=2024-07-31;4=10;8=WF1", "0=P1;2=ACC;3=2024-07-31;4=-10;8=WF1");

            Assert.Contains(context.writebackStatusList, x => x.rowIndex == 1 && x.description.Contains("Credits refused"));
            Assert.Equal(0, PluginStartTests.Query(m_folder, "Main", "SELECT COUNT(*) FROM ResWorkfile"));
            Assert.Equal(0, PluginStartTests.Query(m_folder, "Main", "SELECT COUNT(*) FROM ResWorkfileEntry"));
        }
    }
}
