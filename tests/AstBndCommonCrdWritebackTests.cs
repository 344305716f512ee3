using System.Linq;
using CalreTix.Writebacks;
using md.Schema.Process;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The asset, bond, person, operator and security group, code update, supplier and dissection writebacks.
    /// </summary>
    public class AstBndCommonCrdWritebackTests : CareDbTests
    {
        public AstBndCommonCrdWritebackTests() : base("Main")
        {
            foreach (var sql in new[] { "INSERT INTO MaritalType (MaritalTypeId) VALUES ('S')", "INSERT INTO AddressType (AddressTypeId) VALUES ('HOME')",
                "INSERT INTO Suburb (Suburb, PostCode) VALUES ('Ryde', '2112')", "INSERT INTO LegCompany (FullCompanyCode) VALUES ('C1'), ('C2')",
                "INSERT INTO LegAccount (FullAccountCode, BankAccountType) VALUES ('1-100', 0), ('1-200', 1)", "INSERT INTO ResAccommodation (Code) VALUES ('HOSTEL'), ('NURSING')",
                "INSERT INTO ResLocation (Code, ResAccommodationUniq) VALUES ('R1', '1')" })
                Query(sql);
        }

        static string Header(int columns) => string.Join(",", Enumerable.Range(0, columns).Select(i => "F" + i));

        string[] Validate(string table, params string[] csv)
        {
            var context = Writeback(table, csv);
            Writebacks.OnTableWritebackPreProcess(context);
            return context.writebackStatusList.Select(x => x.rowIndex + "," + x.colIndex + ": " + x.description).ToArray();
        }

        void Save(string table, params string[] csv)
        {
            var context = Writeback(table, csv);
            Writebacks.OnTableWritebackPreProcess(context);
            Assert.Empty(context.writebackStatusList);
            Writebacks.OnTableWritebackPostProcess(context);
            Assert.Equal(csv.Length - 1, context.writebackStatusList.recordsAffected);
        }

        [Fact]
        public void TableWritebacksSavePeopleBondsOperatorsSuppliersAssetsAndCodeUpdates()
        {
            foreach (var sql in new[] { "INSERT INTO AstTypeDesc (TypeDescId) VALUES ('VEH')", "INSERT INTO AstCategory (Code) VALUES ('CAT')",
                "INSERT INTO AstGroupDesc (GroupDescId) VALUES ('G1')", "INSERT INTO Location (LocationId) VALUES ('L1')", "INSERT INTO CrdDissection (CrdDissectionUniq, Code) VALUES ('1', 'D1')" })
                Query(sql);

            Save("Person", Header(13), "P1,Ann,,Smith,Female,Ms,1950-02-03,S,,,,,HOME");
            Save("BndAccomAgreement", Header(35), "P1,2025-03-01,HOSTEL,R1,No,,,100000,0,,,0,0,250000,Lump Sum,,,,,,,,,,,0,0,12,HOSTEL,,,,,,");
            Save("SecurityGroup", Header(3), "PUR,Purchasing,");
            Save("Operator", Header(10), "jo,Jo Bloggs,,Allowed,PUR,,Jo,,Bloggs,");
            Save("SecurityGroupOperator", Header(2), "PUR,jo");
            Save("CrdSupplier", Header(31), "SUP1,Supplier One,,,,Ryde,2112,,,,,,,,,,,No,,30,,,,Cheque,,,,,,,");
            Save("SecurityGroupPurCrdSupplier", Header(2), "PUR,SUP1");
            Save("AstAsset", Header(48), "A1,Van,VEH,CAT,,2025-07-01,30000,,,,,,,,,,,20,20,1,G1,L1,SUP1,,Diminishing Value,,5,Yes,,,,,"
                + string.Concat(Enumerable.Repeat(",1-100", 11)) + string.Concat(Enumerable.Repeat(",D1", 4)));
            Save("CodeUpdater", Header(4), "HOSTEL,HOSTEL2,ResAccommodation,Code");

            Assert.Equal("F|Ann 250000", Query("SELECT p.Gender || '|' || p.FirstName || ' ' || b.BondValue FROM Person p JOIN BndAccomAgreement a ON a.PersonUniq = p.PersonUniq JOIN BndBondAgreement b ON b.BndAccomAgreementUniq = a.BndAccomAgreementUniq"));
            Assert.Equal("jo", Query("SELECT o.OperatorId FROM Operator o JOIN SecurityGroupOperator g ON g.OperatorUniq = o.OperatorUniq JOIN SecurityGroup s ON s.SecurityGroupUniq = g.SecurityGroupUniq WHERE s.Code = 'PUR'"));
            Assert.Equal("SUP1 30", Query("SELECT o.Code || ' ' || c.TermsPeriod FROM Organisation o JOIN CrdSupplier c ON c.OrganisationUniq = o.OrganisationUniq JOIN SecurityGroupPurCrdSupplier g ON g.OrganisationUniq = o.OrganisationUniq"));
            Assert.Equal("A1 D N 1", Query("SELECT AssetId || ' ' || Method || ' ' || RateType || ' ' || FlagManualRate FROM AstAsset"));
            Assert.Equal("HOSTEL2,NURSING", Query("SELECT group_concat(Code) FROM ResAccommodation"));
        }

        [Fact]
        public void DissectionEntriesAreSavedAndReplaceTheStoredEntryOfTheirCompanyOrAccount()
        {
            const string header = "Code,Description,Company,Account,Percentage";
            Save("CrdDissection", header, "D2,Split,C1,,60", "D2,Split,C2,,40", "D3,Bank,,1-200,100");
            Save("CrdDissection", header, "D2,Halves,C1,,50", "D2,Halves,C2,,50");

            Assert.Equal("D2 Halves C1 50,D2 Halves C2 50,D3 Bank 1-200 100", Query(@"SELECT group_concat(Entry) FROM (SELECT d.Code || ' ' || d.Description || ' ' || IFNULL(c.FullCompanyCode, a.FullAccountCode) || ' ' || e.Percentage AS Entry
                FROM CrdDissection d JOIN CrdDissectEntry e ON e.CrdDissectionUniq = d.CrdDissectionUniq LEFT JOIN LegCompany c ON c.LegCompanyUniq = e.LegCompanyUniq
                LEFT JOIN LegAccount a ON a.LegAccountUniq = e.LegAccountUniq ORDER BY 1)"));
        }

        [Fact]
        public void APostCodeAndSuburbPairThatDoesNotExistIsRefused()
        {
            Query("INSERT INTO Person (PersonId) VALUES ('P1')");

            Assert.Equal(new[] { "1,5: Unknown Suburb/PostCode combination, 'Ryde' / '2000'", "2,6: If Post Code is filled out Suburb must also be filled out." },
                Validate("PersonAddress", "Person,Type,Address 1,Address 2,Address 3,Suburb,Post Code,Phone,Phone 2,Phone 3",
                    "P1,HOME,1 Main St,,,Ryde,2112,,,", "P1,HOME,1 Main St,,,Ryde,2000,,,", "P1,HOME,1 Main St,,,,2112,,,"));
        }

        [Fact]
        public void BondCombinationsAreChecked()
        {
            Query("INSERT INTO Person (PersonId) VALUES ('P1')");
            Save("BndAccomAgreement", Header(35), "P1,2025-03-01,HOSTEL,R1,No,,,0,0,,,0,0,0,,,,,,,,,,,,0,0,0,HOSTEL,,,,,,");

            Assert.Equal(new[] { "0,3: Location and Accommodation combination is not valid" },
                Validate("BndAccomAgreement", Header(35), "P1,2025-04-01,NURSING,R1,No,,,0,0,,,0,0,0,,,,,,,,,,,,0,0,0,HOSTEL,,,,,,"));
            Assert.Equal(new[] { "1,0: Person Id and Agreement Date is not a valid Bond Agreement", "1,7: Card Number must be empty when Payment Method is Cash",
                    "2,10: Cheque Number must be empty when Payment Method is Credit", "2,9: Card Name is required when Payment Method is Credit" },
                Validate("BndLumpSumPayment", "Person Id,Agreement Date,Payment Method,Date,Description,Amount,Card Type,Card Number,Card Expiry,Card Name,Cheque Number,Drawer,Cheque Date,Bank,BSB Branch",
                    "P1,2025-03-01,Cheque,2025-03-05,First,500,,,,,100234,A Smith,2025-03-04,CBA,Ryde",
                    "P1,2025-04-01,Cash,2025-03-05,Second,100,,4111,,,,,,,",
                    "P1,2025-03-01,Credit Card,2025-03-05,Third,100,Visa,4111,2027-01-01,,77,,,,"));
        }

        [Fact]
        public void SupplierAnalysisAndDissectionCombinationsAreChecked()
        {
            Assert.Equal(new[] { "0,25: DDT Account Number is required when Pay Type is Direct Credit.", "0,28: Reference is required when Pay Type is Direct Credit." },
                Validate("CrdSupplier", Header(23) + ",Pay Type,BSB,DDT Account Number,DDT Account Name,DDT Type,Reference,Check,Advice", "SUP1,One,,,,,,,,,,,,,,,,,,,,,,Direct Credit,,,Sup One,,,,"));
            Assert.Equal(new[] { "0,8: Bank Account '1-100' does not have Bank Account Type set to Yes." },
                Validate("CrdAnalysis", "Code,Description,Skip,Dissection,Expense,GST,Suspense,Withheld,Bank Account,Alternative", "AN1,Analysis,No,,,,,,1-100,"));
            Assert.Equal(new[] { "0,0: Percentages for Dissection 'D4' does not add up to 100. Current sum is 80.00. Please note this also includes records that already exist in the database and are not being overwritten.",
                    "1,0: Percentages for Dissection 'D4' does not add up to 100. Current sum is 80.00. Please note this also includes records that already exist in the database and are not being overwritten.",
                    "0,2: Only Company or Account needs to be supplied, not both.", "1,2: Either Company or Account must be supplied." },
                Validate("CrdDissection", "Code,Description,Company,Account,Percentage", "D4,Mixed,C1,1-100,50", "D4,Mixed,,,30"));
        }

        [Fact]
        public void ACodeUpdateNeedsATableAndColumnThatExist()
        {
            Assert.Equal(new[] { "0,2: 'NoTable' is not a valid table name.", "1,3: 'NoColumn' is not a valid column name.", "2,1: 'HOSTEL-LONGER' is too long. Max allowed length is 10." },
                Validate("CodeUpdater", "Old Value,New Value,Table,Column", "X,Y,NoTable,Code", "HOSTEL,H2,ResAccommodation,NoColumn", "HOSTEL,HOSTEL-LONGER,ResAccommodation,Code"));
        }
    }
}
