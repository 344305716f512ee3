using System;
using System.Collections.Generic;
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
    /// The Pay and PayCurrentPay writebacks, run through their hooks as the example host runs them.
    /// </summary>
    public class PayWritebackTests : IDisposable
    {
        readonly string m_folder = Path.Combine(Path.GetTempPath(), "caredb-" + Guid.NewGuid());

        public PayWritebackTests()
        {
            CareDbConnection.Create(m_folder, "Main");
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

        public void Dispose()
        {
            Directory.Delete(m_folder, true);
        }

        object Query(string sql) => PluginStartTests.Query(m_folder, "Main", sql);

        /// <summary>Validates the CSV rows (header made here) with the hook and, with no error, saves them; gives the errors.</summary>
        string Writeback(string table, string rows, string hook = "OnTableWriteback")
        {
            var file = Path.Combine(m_folder, table + ".csv");
            var width = rows.Split('\n')[0].Split(',').Length;
            File.WriteAllText(file, string.Join(",", Enumerable.Range(0, width).Select(i => "F" + i)) + "\n" + rows);
            var context = PluginStartTests.Start(m_folder, "DSN-1=Main", "user=admin", "dB=Main");
            Example.Program.Records(context, table, file);
            try
            {
                typeof(Writebacks).GetMethod(hook + "PreProcess").Invoke(null, new object[] { context });
                if (context.writebackStatusList.Count == 0)
                    typeof(Writebacks).GetMethod(hook + "PostProcess").Invoke(null, new object[] { context });
            }
            catch (TargetInvocationException) { }
            return string.Join("\n", context.writebackStatusList.Select(x => x.rowIndex + ": " + x.description));
        }

        static string Cells(int count, params object[] values)
        {
            var cells = new string[count];
            for (int i = 0; i < values.Length; i += 2)
                cells[(int)values[i]] = (string)values[i + 1];
            return string.Join(",", cells);
        }

        public static IEnumerable<object[]> PayTables => new[]
        {
            new object[] { "PayAward", "A1,Award one,12.5", "SELECT Code || ' ' || Percentage FROM PayAward", "A1 12.5" },
            new object[] { "PaySplit", "S1,Split,CC1,60\nS1,Split,CC2,40",
                "SELECT group_concat(c.Code || ' ' || d.Percentage) FROM PaySplit s JOIN PaySplitData d ON d.PaySplitUniq = s.PaySplitUniq JOIN PayCostCentre c ON c.PayCostCentreUniq = d.PayCostCentreUniq",
                "CC1 60,CC2 40" },
            new object[] { "PayClassificationLeave", "RN,AL1,,Yes,No,,Yes",
                "SELECT PayClassificationUniq || PayLeaveDefinitionUniq || FulltimeFlag || ParttimeFlag || CasualFlag || ContractFlag FROM PayClassificationLeave", "111001" },
            new object[] { "PayEmployeeClassExpLoad", "P1,RN,Experience,2024-01-01,2,10.5,20,0,1,2,3,4,5", "SELECT PersonId || ExpTypeFlag || ExpHoursOpen FROM PayEmployeeClassExpLoad", "P1210.5" },
            new object[] { "PayEmployee_v3", Cells(83, 0, "P3", 3, "Lee", 15, "FN", 21, "123456782", 22, "Resigned", 23, "1", 69, "0", 70, "1", 72, "0", 73, "0", 77, "0", 80, "Voluntary cessation"),
                "SELECT p.PersonId || e.PayPeriodScheduleUniq || TaxCode || TaxTreatmentCode || CessationCode || IncomeStreamType || RoundingFlag FROM PayEmployee e JOIN Person p ON p.PersonUniq = e.PersonUniq WHERE p.PersonId = 'P3'",
                "P312RTXXXXVSAW1" },
        };

        [Theory]
        [MemberData(nameof(PayTables))]
        public void TheGenericWritebackSavesPayTables(string table, string rows, string sql, string saved)
        {
            Assert.Equal("", Writeback(table, rows));
            Assert.Equal(saved, Query(sql));
        }

        [Fact]
        public void PayItemsAreSavedUnderOneHeaderPerPersonAndDeleted()
        {
            Assert.Equal("", Writeback("PayCurrentPayitem", "P1,RN,CC1,ORD,7.5,30.10,,FN\nP1,RN,CC2,ORD,2,,,FN\nP2,RN,,ORD,1,10,,FN", "PayCurrentPayWriteback"));
            Assert.Equal("P1 227.75,P2 10", Query("SELECT group_concat(PersonId || ' ' || RealTotal) FROM PayCurrentHeader"));

            Query("INSERT INTO PaySplit (Code) VALUES ('S1')");
            Assert.Equal("", Writeback("PayCurrentPayitem_v2", "P2,RN,CC1,ORD,4,20,,FN,S1", "PayCurrentPay_v2Writeback"));
            Assert.Equal("P2 S1", Query("SELECT PersonId || ' ' || PaySplitCode FROM PayCurrentPayitem WHERE PaySplitCode IS NOT NULL"));

            Assert.Equal("", Writeback("PayCurrentPayitemDelete", "P1", "PayCurrentPayDeleteWriteback"));
            Assert.Equal("P2,P2", Query("SELECT group_concat(PersonId) FROM PayCurrentPayitem"));
        }

        [Theory]
        [InlineData("S2,Split,CC1,60\nS2,Split,CC2,30", "1: The percentages of F0 'S2' add up to 90, not 100.")]
        [InlineData("S2,Split,CC1,50\nS2,Split,CC1,50", "1: F2 'CC1' appears more than once in this pay split.")]
        public void ASplitMustAddUpToAHundredWithEachCostCentreOnce(string rows, string error)
        {
            Assert.Contains(error, Writeback("PaySplit", rows));
            Assert.Equal(0, Query("SELECT COUNT(*) FROM PaySplitData"));
        }

        [Fact]
        public void APayItemForAnUnknownPersonIsRefused()
        {
            Assert.Contains("1: Person Id P9 and Period FN is not a valid combination.", Writeback("PayCurrentPayitem", "P1,RN,,ORD,1,,,FN\nP9,RN,,ORD,1,,,FN", "PayCurrentPayWriteback"));
            Assert.Equal(0, Query("SELECT COUNT(*) FROM PayCurrentPayitem"));
        }

        [Fact]
        public void AFailingHeaderRollsTheBatchBack()
        {
            Query("CREATE TRIGGER care.Refuse BEFORE INSERT ON PayCurrentHeader WHEN NEW.PersonId = 'P2' BEGIN SELECT RAISE(ABORT, 'header refused'); END");

            Assert.Contains("header refused", Writeback("PayCurrentPayitem", "P1,RN,,ORD,1,,,FN\nP2,RN,,ORD,1,,,FN", "PayCurrentPayWriteback"));
            Assert.Equal("0/0", Query("SELECT COUNT(*) FROM PayCurrentHeader") + "/" + Query("SELECT COUNT(*) FROM PayCurrentPayitem"));
        }
    }
}
