/*
 * Tests the table writeback's pre-process, which validates records, and its post-process, which
 * saves them. Each test builds a writeback context for a table from a header and comma-separated
 * rows, then checks the status list and the saved rows through SQL. Validation alone saves
 * nothing, so saving tests either run both steps or call the post-process directly on a validated
 * context.
 */
using System;
using System.IO;
using System.Linq;
using CalreTix.Exceptions;
using CalreTix.Writebacks;
using CareDb;
using md.Schema.Process;
using md.Types.Writeback;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The generic table writeback: records validated by the pre-process and saved by the post-process.
    /// </summary>
    public class TableWritebackTests : CareDbTests
    {
        public TableWritebackTests() : base("Main")
        {
        }

        /// <summary>
        /// Shared by both PayBank tests; each row's cells must follow this column order.
        /// </summary>
        const string BankHeader = "BSB,Abbreviation,Bank,Branch,Allow Contra,Contra Reference,DDT Type";

        [Fact]
        public void AValidBatchIsSaved()
        {
            // The asserted result shows how cells are converted: "062 001" is stored as "062-001",
            // Single becomes 1, None becomes 0, Normal becomes S and Blank becomes a space.
            var context = Saved("PayBank", BankHeader, "062000,CBA,Commonwealth,Sydney,Single,C1,Normal", "062 001,CBA,Commonwealth,Perth,None,,Blank");

            Assert.Equal(2, context.writebackStatusList.recordsAffected);
            // group_concat joins the rows with commas, in the order they were saved.
            Assert.Equal("062-000|1|S,062-001|0| ", Query("SELECT group_concat(BSB || '|' || AllowContra || '|' || BankDDTType) FROM PayBank"));
        }

        [Fact]
        public void AnUnknownForeignKeyIsReportedAtItsRowAndColumn()
        {
            // The first row leaves Bank BSB empty and raises no error; only the second row's
            // unmatched BSB is reported, which is why a single status item is expected.
            var context = Validated("PayBankAccount", "Code,Account Number,Bank BSB,Account Name,DDT User,DDT Reference,DDT User Name",
                "OPS,123,,Operating,,,", "BAD,999,999-999,Bad,,,");

            var error = Assert.Single(context.writebackStatusList);
            Assert.Equal(StatusItem.Category.ERROR, error.category);
            // Indexes are zero-based, so row 1 is the second data row and column 2 is Bank BSB.
            Assert.Equal(new[] { 1, 2 }, new[] { error.rowIndex, error.colIndex });
            Assert.Equal("Unknown Code '999-999'", error.description);
            // A rejected batch leaves the table empty.
            Assert.Equal(0, Query("SELECT COUNT(*) FROM PayBankAccount"));
        }

        [Fact]
        public void ALookupDescriptionIsStoredAsItsValue()
        {
            // Lower-case "part time" is accepted on the first row, while "Fulltime" on the second
            // row is not one of the listed options.
            var context = Validated("HrmPosition", "Code,Description,Incumbents,Review,From,To,Full or Part Time,Permanent or Casual,Notes,Level,Group,Stream,Status,Asco,Reports To,Profile",
                "NUR,Nurse,2,2026-01-31,,,part time,Casual,,,,,,,,", "COOK,Cook,1,,,,Fulltime,Casual,,,,,,,,");

            var error = Assert.Single(context.writebackStatusList);
            // Column 6 is "Full or Part Time" in the COOK row.
            Assert.Equal(new[] { 1, 6 }, new[] { error.rowIndex, error.colIndex });
            Assert.Equal("Can only be one of these options: Full Time or Part Time", error.description);

            // Dropping the rejected COOK record leaves only NUR for the post-process to save.
            context.writebackDataList.records.RemoveAt(1);
            Writebacks.OnTableWritebackPostProcess(context);
            // The option text is stored as a number: "part time" and Casual both become 2, and the
            // review date gains a midnight time.
            Assert.Equal("2|2|2026-01-31 00:00:00", Query("SELECT FullPart || '|' || PermCasual || '|' || Review FROM HrmPosition"));
        }

        /// <summary>
        /// Each case has one row whose only bad cell is under test; the expected text is the row
        /// index, the column index, then the message.
        /// </summary>
        [Theory]
        [InlineData("CodeUpdater", "Old Value,New Value,Table,Column", "AB***,,LegCompany,FullCompanyCode", "0,1 '' contains characters that are not allowed. Only alphanumeric characters are allowed.")]
        [InlineData("RosRosterGrid", "Person,Surname,First Name,Day,Start,End,Classification,Cost Centre,Description,Location,Misc Break,Break 1 Start,Break 1 End,"
            + "Break 2 Start,Break 2 End,In Charge,Leave Type,Training Start,Training End,Alt Day Type,Pay Items", ",Lee,Ann,2024-07-01,08:00,16:00,,,,,,,,,,0,,,,,", "0,0 Unknown Employee '000000'")]
        [InlineData("PaySplit", "Code,Description,Cost Centre,Percentage", "S1,Split,,100", "0,2 Unknown Code ''")]
        [InlineData("BndLedger", "Person Id,Agreement Date,Transaction Type,Amount,Applied Date,Description", "P1,,Interest Due,10,2026-01-01,Interest",
            "0,0 Person Id and Agreement Date is not a valid Bond Agreement")]
        public void AnEmptyCellGetsTheMessageOfItsColumn(string table, string header, string row, string error)
        {
            // Seeds a person and a resident so that the other references in these rows can
            // resolve.
            Query("INSERT INTO Person (PersonId) VALUES ('P1'); INSERT INTO ResResident (PersonUniq) VALUES ('1')");
            Assert.Equal(error, Errors(Validated(table, header, row)));
        }

        [Fact]
        public void ARowThatFailsToSaveRollsTheBatchBack()
        {
            // The trigger aborts the insert for the Perth row only, which is the second record.
            Query("CREATE TRIGGER care.NoPerth BEFORE INSERT ON PayBank WHEN NEW.Branch = 'Perth' BEGIN SELECT RAISE(ABORT, 'Perth refused'); END");
            var context = Writeback("PayBank", BankHeader, "062000,CBA,Commonwealth,Sydney,Single,C1,Normal", "062001,CBA,Commonwealth,Perth,None,,Blank");

            Assert.ThrowsAny<Exception>(() => Writebacks.OnTableWritebackPostProcess(context));

            // The failure is recorded against row 1, and the count and table show that the Sydney
            // row saved before it was rolled back too.
            Assert.Contains(context.writebackStatusList, x => x.rowIndex == 1 && x.description.Contains("Perth refused"));
            Assert.Equal(0, context.writebackStatusList.recordsAffected);
            Assert.Equal(0, Query("SELECT COUNT(*) FROM PayBank"));
        }

        [Fact]
        public void AVersionedTableIsRefusedOnAnOlderDatabase()
        {
            // Sets the database version below the minimum that LegWorkfileT requires.
            Query("UPDATE version SET version = '90700'");
            var context = Writeback("LegWorkfileT", "Date");

            // The refusal comes from the pre-process, before any row is looked at; the context has
            // a header but no rows.
            var refused = Assert.Throws<VersionException>(() => Writebacks.OnTableWritebackPreProcess(context));
            Assert.Equal("This writeback can only be used on databases greater than version 90804.046. Your database version is 90700.", refused.Message);
        }

        [Fact]
        public void AnUnknownTableIsRefused()
        {
            var context = Writeback("NoSuchTable", "Code");

            var refused = Assert.Throws<InvalidOperationException>(() => Writebacks.OnTableWritebackPreProcess(context));
            // The table name shows up lower-cased in the message.
            Assert.Equal("Missing SQL Table Name for writeback or type not found for table name nosuchtable.", refused.Message);
        }
    }
}
