/*
 * Each test submits CSV rows under a header line to one writeback through the inherited helpers.
 * It then checks either what Query reads back or the text that Errors makes of the validation
 * result. As the assertions read it, each error is "row,column message", with both indexes counted
 * from 0, and several errors are joined with "; " in the order the writeback reports them. The
 * constructor's lookup rows are shared by every test, and each test adds only the rows its case
 * needs, so changing a lookup can break tests that never mention it.
 */
using System.Linq;
using CalreTix.Writebacks;
using md.Schema.Process;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The asset, bond, person address, code update, supplier and dissection writebacks.
    /// </summary>
    public class AstBndCommonCrdWritebackTests : CareDbTests
    {
        /// <summary>
        /// Each statement goes to Query on its own. Three of these rows are relied on later:
        /// ResLocation R1 points at ResAccommodationUniq 1, the first accommodation inserted
        /// (HOSTEL), which the bond test needs; '1-100' has BankAccountType 0 and '1-200' has 1,
        /// which the analysis test needs; and Ryde is paired only with 2112.
        /// </summary>
        public AstBndCommonCrdWritebackTests() : base("Main")
        {
            foreach (var sql in new[] { "INSERT INTO AddressType (AddressTypeId) VALUES ('HOME')",
                "INSERT INTO Suburb (Suburb, PostCode) VALUES ('Ryde', '2112')", "INSERT INTO LegCompany (FullCompanyCode) VALUES ('C1'), ('C2')",
                "INSERT INTO LegAccount (FullAccountCode, BankAccountType) VALUES ('1-100', 0), ('1-200', 1)", "INSERT INTO ResAccommodation (Code) VALUES ('HOSTEL'), ('NURSING')",
                "INSERT INTO ResLocation (Code, ResAccommodationUniq) VALUES ('R1', '1')" })
                Query(sql);
        }

        /// <summary>
        /// Placeholder column names F0 to F(n-1), so Header(3) gives "F0,F1,F2"; it is used where
        /// the test supplies cells by position and only the column count has to match the rows.
        /// </summary>
        static string Header(int columns) => string.Join(",", Enumerable.Range(0, columns).Select(i => "F" + i));

        [Fact]
        public void AnAssetsCharacterLookupsAreStoredAndABlankOneTakesItsDefault()
        {
            // The asset row names VEH, CAT, G1, L1, SUP1 and D1, so they must exist before the row
            // is saved; the supplier's OrganisationUniq '1' ties it to SUP1.
            foreach (var sql in new[] { "INSERT INTO AstTypeDesc (TypeDescId) VALUES ('VEH')", "INSERT INTO AstCategory (Code) VALUES ('CAT')",
                "INSERT INTO AstGroupDesc (GroupDescId) VALUES ('G1')", "INSERT INTO Location (LocationId) VALUES ('L1')", "INSERT INTO CrdDissection (CrdDissectionUniq, Code) VALUES ('1', 'D1')",
                "INSERT INTO Organisation (Code) VALUES ('SUP1')", "INSERT INTO CrdSupplier (OrganisationUniq) VALUES ('1')" })
                Query(sql);

            // The 48 header columns must match the row: the literal part comes first, then eleven
            // '1-100' account cells and four 'D1' dissection cells as the last 15 cells, and
            // changing either count shifts every later column.
            Saved("AstAsset", Header(48), "A1,Van,VEH,CAT,,2025-07-01,30000,,,,,,,,,,,20,20,1,G1,L1,SUP1,,Diminishing Value,,5,Yes,,,,,"
                + string.Concat(Enumerable.Repeat(",1-100", 11)) + string.Concat(Enumerable.Repeat(",D1", 4)));

            // || joins the four columns into one string so one comparison checks them all; the
            // row's "Diminishing Value" text is expected back as the code D.
            Assert.Equal("A1 D N 1", Query("SELECT AssetId || ' ' || Method || ' ' || RateType || ' ' || FlagManualRate FROM AstAsset"));
        }

        [Fact]
        public void DissectionPercentagesCountTheStoredEntriesThatTheRowsDoNotReplace()
        {
            const string header = "Code,Description,Company,Account,Percentage";
            // Stores D2 as 60 for C1 and 40 for C2, which is a valid 100.
            Saved("CrdDissection", header, "D2,Split,C1,,60", "D2,Split,C2,,40");

            // The new C1 row of 50 replaces the stored C1 entry, matched even though its
            // description differs, while C2's stored 40 stays: 50 + 40 = 90, reported at row 0,
            // column 0. StartsWith is used because the message goes on after the sum.
            Assert.StartsWith("0,0 Percentages for Dissection 'D2' does not add up to 100. Current sum is 90.00.", Errors(Validated("CrdDissection", header, "D2,Halves,C1,,50")));
            // The two halves replace both stored entries and add up to 100 on their own.
            Saved("CrdDissection", header, "D2,Halves,C1,,50", "D2,Halves,C2,,50");
        }

        [Fact]
        public void APostCodeAndSuburbPairThatDoesNotExistIsRefused()
        {
            Query("INSERT INTO Person (PersonId) VALUES ('P1')");

            // Row 0 uses the stored pair Ryde/2112 and passes. Row 1's Ryde/2000 is reported on
            // the Suburb column (5), and row 2, which has a post code but no suburb, is reported
            // on the Post Code column (6).
            Assert.Equal("1,5 Unknown Suburb/PostCode combination, 'Ryde' / '2000'; 2,6 If Post Code is filled out Suburb must also be filled out.",
                Errors(Validated("PersonAddress", "Person,Type,Address 1,Address 2,Address 3,Suburb,Post Code,Phone,Phone 2,Phone 3",
                    "P1,HOME,1 Main St,,,Ryde,2112,,,", "P1,HOME,1 Main St,,,Ryde,2000,,,", "P1,HOME,1 Main St,,,,2112,,,")));
        }

        [Fact]
        public void BondCombinationsAreChecked()
        {
            Query("INSERT INTO Person (PersonId) VALUES ('P1')");
            // Saves the 2025-03-01 agreement at R1 with HOSTEL, a valid pair because R1 was
            // inserted with ResAccommodationUniq 1.
            Saved("BndAccomAgreement", Header(35), "P1,2025-03-01,HOSTEL,R1,No,,,0,0,,,0,0,0,,,,,,,,,,,,0,0,0,HOSTEL,,,,,,");

            // The same location with NURSING is refused on column 3; it is only validated, so no
            // 2025-04-01 agreement gets stored.
            Assert.Equal("0,3 Location and Accommodation combination is not valid",
                Errors(Validated("BndAccomAgreement", Header(35), "P1,2025-04-01,NURSING,R1,No,,,0,0,,,0,0,0,,,,,,,,,,,,0,0,0,HOSTEL,,,,,,")));
            // Row 0, a cheque on the stored agreement, passes. Row 1's date matches no stored
            // agreement (column 0), and its cash payment has a card number (7). Row 2, paid by
            // credit card, has a cheque number (10) and no card name (9), and row 3 lacks a card
            // type (6). The expected string fixes the order of row 2's two errors.
            Assert.Equal("1,0 Person Id and Agreement Date is not a valid Bond Agreement; 1,7 Card Number must be empty when Payment Method is Cash; "
                    + "2,10 Cheque Number must be empty when Payment Method is Credit; 2,9 Card Name is required when Payment Method is Credit; "
                    + "3,6 Card Type is required when Payment Method is Credit",
                Errors(Validated("BndLumpSumPayment", "Person Id,Agreement Date,Payment Method,Date,Description,Amount,Card Type,Card Number,Card Expiry,Card Name,Cheque Number,Drawer,Cheque Date,Bank,BSB Branch",
                    "P1,2025-03-01,Cheque,2025-03-05,First,500,,,,,100234,A Smith,2025-03-04,CBA,Ryde",
                    "P1,2025-04-01,Cash,2025-03-05,Second,100,,4111,,,,,,,",
                    "P1,2025-03-01,Credit Card,2025-03-05,Third,100,Visa,4111,2027-01-01,,77,,,,",
                    "P1,2025-03-01,Credit Card,2025-03-05,Fourth,100,,4111,2027-01-01,J Smith,,,,,")));
        }

        [Fact]
        public void SupplierAnalysisAndDissectionCombinationsAreChecked()
        {
            // Header(23) pads the first 23 columns, so Pay Type is column 23. Direct Credit with
            // an account name but no DDT Account Number (25) or Reference (28) is refused on those
            // two columns, while the empty BSB (24) raises nothing.
            Assert.Equal("0,25 DDT Account Number is required when Pay Type is Direct Credit.; 0,28 Reference is required when Pay Type is Direct Credit.",
                Errors(Validated("CrdSupplier", Header(23) + ",Pay Type,BSB,DDT Account Number,DDT Account Name,DDT Type,Reference,Check,Advice", "SUP1,One,,,,,,,,,,,,,,,,,,,,,,Direct Credit,,,Sup One,,,,")));
            // Column 8 names '1-100', which the constructor inserts with BankAccountType 0.
            Assert.Equal("0,8 Bank Account '1-100' does not have Bank Account Type set to Yes.",
                Errors(Validated("CrdAnalysis", "Code,Description,Skip,Dissection,Expense,GST,Suspense,Withheld,Bank Account,Alternative", "AN1,Analysis,No,,,,,,1-100,")));
            // No D4 entries are stored, so the sum is just the rows' 50 + 30 = 80, and the sum
            // error goes on every D4 row ahead of the per-row errors. Row 0 gives both Company and
            // Account, and row 1 gives neither; both are reported on column 2.
            Assert.Equal("0,0 Percentages for Dissection 'D4' does not add up to 100. Current sum is 80.00. Please note this also includes records that already exist in the database and are not being overwritten.; "
                    + "1,0 Percentages for Dissection 'D4' does not add up to 100. Current sum is 80.00. Please note this also includes records that already exist in the database and are not being overwritten.; "
                    + "0,2 Only Company or Account needs to be supplied, not both.; 1,2 Either Company or Account must be supplied.",
                Errors(Validated("CrdDissection", "Code,Description,Company,Account,Percentage", "D4,Mixed,C1,1-100,50", "D4,Mixed,,,30")));
        }

        [Fact]
        public void ACodeUpdateNeedsATableAndColumnThatExist()
        {
            // Row 0 names a table that does not exist (column 2), and row 1 names a column that is
            // not in an existing table (3). Row 2's 13-character new value exceeds the limit of 10
            // expected for ResAccommodation.Code (1).
            Assert.Equal("0,2 'NoTable' is not a valid table name.; 1,3 'NoColumn' is not a valid column name.; 2,1 'HOSTEL-LONGER' is too long. Max allowed length is 10.",
                Errors(Validated("CodeUpdater", "Old Value,New Value,Table,Column", "X,Y,NoTable,Code", "HOSTEL,H2,ResAccommodation,NoColumn", "HOSTEL,HOSTEL-LONGER,ResAccommodation,Code")));
        }
    }
}
