/*
 * Seeds people, suppliers, dissections, accounts, locations and reference codes. It also seeds a
 * BUYER security group that grants operator uniq 1 only the first location, supplier, dissection
 * and account. Purchasing, roster, trade and alternate-identifier rows then go through the
 * plug-in's hooks: Validated stops after validation, and Saved also saves. Error expectations read
 * "row,column description" joined by "; ", with column indexes counted in the given header.
 */
using System.Linq;
using CalreTix.Writebacks;
using md.Schema.Process;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The purchasing, roster, schedule and trade writebacks through the plug-in's hooks, on the database stand-in.
    /// </summary>
    public class PurRosScheduleTrdWritebackTests : CareDbTests
    {
        public PurRosScheduleTrdWritebackTests() : base("Main")
        {
            // GLOVES belongs to SUP1 while PAPER has no supplier. Person '000123' is the one a
            // roster row giving "123" must resolve to.
            Query(@"INSERT INTO Person (PersonId) VALUES ('E001'), ('R001'), ('000123');
                INSERT INTO PayEmployee (PersonUniq) VALUES ('1'), ('3'); INSERT INTO ResResident (PersonUniq) VALUES ('2');
                INSERT INTO Organisation (Code) VALUES ('SUP1'), ('SUP2'); INSERT INTO CrdSupplier (OrganisationUniq) VALUES ('1'), ('2');
                INSERT INTO CrdDissection (CrdDissectionUniq, Code) VALUES ('1', 'DIS1'), ('2', 'DIS2'); INSERT INTO CrdAnalysis (Code) VALUES ('AN1');
                INSERT INTO LegAccount (FullAccountCode, AccountType) VALUES ('100-200', 0), ('100-300', 0);
                INSERT INTO Location (LocationId) VALUES ('WARD1'), ('WARD2'); INSERT INTO LocationType (LocationTypeId) VALUES ('WARD');
                INSERT INTO Suburb (Suburb, PostCode) VALUES ('Carlton', '3053'); INSERT INTO PurUOM (Code) VALUES ('EA');
                INSERT INTO SecurityGroup (Code) VALUES ('BUYER'); INSERT INTO SecurityGroupOperator (SecurityGroupUniq, OperatorUniq) VALUES ('1', '1');
                INSERT INTO SecurityGroupPurLocation (SecurityGroupUniq, PurLocationUniq) VALUES ('1', '1'); INSERT INTO SecurityGroupPurCrdSupplier (SecurityGroupUniq, OrganisationUniq) VALUES ('1', '1');
                INSERT INTO SecurityGroupPurCrdDissection (SecurityGroupUniq, CrdDissectionUniq) VALUES ('1', '1'); INSERT INTO SecurityGroupPurLegAccount (SecurityGroupUniq, LegAccountUniq) VALUES ('1', '1');
                INSERT INTO PurInventory (InventoryId, OrganisationUniq) VALUES ('GLOVES', '1'), ('PAPER', NULL);
                INSERT INTO PayClassification (Code) VALUES ('RN'); INSERT INTO PayCostCentre (Code) VALUES ('CC1');
                INSERT INTO PayLeaveType (Code) VALUES ('AL'); INSERT INTO PayDayType (Code) VALUES ('SAT');
                INSERT INTO PayPeriodSchedule (Code) VALUES ('FN'); INSERT INTO RosDomain (RosDomainId) VALUES ('NURSING');
                INSERT INTO PaySelector (Code) VALUES ('SEL1'); INSERT INTO PayGroupitem (Code) VALUES ('GI1'), ('GI2');
                INSERT INTO TrdClientAccount (ClientAccountNo) VALUES ('ACC1'); INSERT INTO TrdSaleType (Code) VALUES ('MEAL');
                INSERT INTO TaxGSTCategory (Code) VALUES ('G2')");
        }

        /// <summary>
        /// The v2 roster grid uses this header with Work Shift and Alt Day Type appended.
        /// </summary>
        const string GridHeader = "Overwrite,Roster Type,Schedule,Domain,Shift Day,Person,Position,Shift Description,In Charge,Start Time,End Time,"
            + "Misc Breaks,Classification,Cost Centre,Location,Split,Break 1 Start,Break 1 End,Leave Type";
        const string DayClassHeader = "Code,Description,Classification,Classification Description,Active,Costing Rule,Selector,Time,Groupitem";
        const string OrderHeader = "Inventory,Role,Sequence No,Supplier,Location,Order Date,Date Due,Quote Reference,Description,Urgency,"
            + "Delivery Instructions,Contact,Phone,Operator,Quantity,UOM,Rate,Has GST,Account,Dissection,Note";

        [Fact]
        public void ALocationsDeliveryAndInvoiceSuburbsAreCheckedWithTheirPostCodes()
        {
            // Row 0's invoice suburb (column 15) has no post code. Row 1's delivery pair
            // Carlton/3000 is not seeded and is reported at the suburb column 7. Its invoice post
            // code 3053 has no suburb, which is reported at column 16.
            var context = Validated("PurLocation", "Code,Description,Type,Parent,Del 1,Del 2,Del 3,Del Suburb,Del Post Code,Del Phone,Del Fax,Del Contact,"
                + "Inv 1,Inv 2,Inv 3,Inv Suburb,Inv Post Code,Inv Phone,Inv Fax,Inv Contact,Analysis",
                "STORE,Main Store,WARD,WARD1,,,,Carlton,3053,,,,,,,Carlton,,,,,", "SHED,Shed,WARD,WARD1,,,,Carlton,3000,,,,,,,,3053,,,,");

            Assert.Equal("0,15 If Suburb is filled out Post Code must also be filled out.; 1,7 Unknown Suburb/PostCode combination, 'Carlton' / '3000'; "
                + "1,16 If Post Code is filled out Suburb must also be filled out.", Errors(context));
        }

        [Fact]
        public void RosterGridsAreSaved()
        {
            // "No" is stored as N, "Master" as roster type 0 and "Yes" as in-charge 1, and times
            // gain seconds.
            Saved("RosterGrid_v001", GridHeader, "No,Master,FN,NURSING,2024-03-04,E001,2,Late,Yes,2024-03-04 15:00,2024-03-04 23:00,,RN,CC1,WARD1,,,,AL");
            // Person "123" is saved as 000123, and clock times and the 00:30 misc break are stored
            // with seconds.
            Saved("RosRosterGrid", "Person,Surname,First Name,Day,Start,End,Classification,Cost Centre,Description,Location,Misc Break,"
                + "Break 1 Start,Break 1 End,Break 2 Start,Break 2 End,In Charge,Leave Type,Training Start,Training End,Alt Day Type,Pay Items",
                "123,Smith,Ann,2024-03-04,07:00,15:00,RN,CC1,Morning,WARD1,00:30,,,,,1,,,,SAT,");

            Assert.Equal("N|0|2|1|2024-03-04 15:00:00|AL", Query("SELECT Overwrite || '|' || RosterType || '|' || PositionY || '|' || InCharge || '|' || StartTime || '|' || LeaveTypeCode FROM RosterGrid"));
            Assert.Equal("000123|07:00:00|15:00:00|00:30:00", Query("SELECT PersonId || '|' || StartTime || '|' || EndTime || '|' || MiscBreak FROM RosRosterGrid"));
        }

        [Fact]
        public void TradeClientsAndInvoicesAreSaved()
        {
            // Male is stored as M and a blank gender as U.
            Saved("TrdClientPerson", "Id,First,Surname,Middle,Pref,Title,Gender,Birthday,Home,Work,Mobile,Fax,Other,Address Type,Marital,Language,Email,Fluency,Language Comments,CC,Comments",
                "C100,Sam,Lee,,,Mr,Male,1970-05-01,,,,,,,,,sam@x,,,,", "C101,Kim,Lee,,,,,1971-06-02,,,,,,,,,,,,,");
            // Quantity is kept to two places and rate to four, and "Posted" is stored as status 1.
            Saved("TxGroupDtInvoice", "Account,Invoice No,Description,Reference,Contact,Date,Due,Sale Item,Notes,GST Category,Quantity,Rate,Status",
                "ACC1,INV1,Meals,R1,Bob,2024-03-01,2024-03-31,MEAL,,G2,2.345,10.12345,Posted");

            Assert.Equal("C100|M,C101|U", Query("SELECT group_concat(PersonId || '|' || Gender) FROM TrdClientPerson"));
            Assert.Equal("ACC1|MEAL|2.34|10.1234|1", Query("SELECT ClientAccountNo || '|' || SaleItem || '|' || Quantity || '|' || Rate || '|' || TxInvoiceStatusId FROM TxGroupDtInvoice"));
        }

        [Fact]
        public void DayClassesAreSavedWithTheirPlaceInTheirGroup()
        {
            // Position counts rows within one code, classification and time: GI1 is 0 and GI2 is
            // 1, and the RN row at 06:00 starts again at 0. Standard is stored as costing rule 0
            // and Penalty as 1.
            Saved("RosDayClass", DayClassHeader, "SAT,Saturday,Def. Class,Default,Yes,Standard,SEL1,00:00,GI1",
                "SAT,Saturday,Def. Class,Default,Yes,Standard,SEL1,00:00,GI2", "SAT,Saturday,RN,Nurses,Yes,Penalty,SEL1,06:00,GI1");

            Assert.Equal("GI1|00:00:00|0|0,GI2|00:00:00|1|0,GI1|06:00:00|0|1",
                Query("SELECT group_concat(GroupitemCode || '|' || Time || '|' || Position || '|' || CostingRule) FROM RosDayClass"));
        }

        [Fact]
        public void PurchaseOrderLinesWithNoNumberGoToTheOrderTheFirstLineMade()
        {
            // Both lines have a blank sequence number, so they share one header, numbered 1, with
            // the first line's supplier and location. GLOVES is coded to an account and PAPER to a
            // dissection, and recordsAffected counts the two lines.
            var context = Saved("TxGroupPurOrder", OrderHeader,
                "GLOVES,BUYER,,SUP1,WARD1,2024-03-01,2024-03-08,Q1,Ward supplies,Normal,Back door,Bob,9999,admin,10,EA,2.50,Y,100-200,,Box",
                "PAPER,BUYER,,SUP1,WARD1,2024-03-01,2024-03-08,Q1,Ward supplies,Normal,Back door,Bob,9999,admin,5,EA,4.00,N,,DIS1,");

            Assert.Equal(2, context.writebackStatusList.recordsAffected);
            Assert.Equal("1|admin|SUP1|WARD1", Query("SELECT group_concat(SequenceNo || '|' || CreatorOperatorCode || '|' || SupplierCode || '|' || LocationCode) FROM TxGroupPurOrder"));
            Assert.Equal("1|GLOVES|10|100-200,1|PAPER|5|DIS1", Query("SELECT group_concat(TxGroupPurOrderUniq || '|' || PurInventoryCode || '|' || Quantity || '|' || COALESCE(LegAccountCode, CrdDissectionCode)) FROM TxDetailPurOrder"));
        }

        [Fact]
        public void AnExistingShiftIsRefusedUnlessOverwriteIsYes()
        {
            const string shift = "FN,NURSING,2024-03-04,E001,3,Night,No,2024-03-04 23:00,2024-03-05 07:00,,RN,CC1,WARD1,,,,AL,No,SAT";
            var header = GridHeader + ",Work Shift,Alt Day Type";
            Saved("RosRosterGrid_v2", header, "No,Master," + shift);

            // Both rows repeat the saved shift. Row 1's quoted empty Overwrite adds an error at
            // column 0. The existing-shift error is at column 1 of each row and sorts between
            // them.
            var refused = Validated("RosRosterGrid_v2", header, "No,Master," + shift, "\"\",Master," + shift);
            Assert.Equal(new[] { "1,0", "0,1", "1,1" }, refused.writebackStatusList.Select(x => x.rowIndex + "," + x.colIndex));
            Assert.StartsWith("A shift already exists for Schedule 'FN' for Domain 'NURSING' on Shift Day", refused.writebackStatusList[1].description);

            // With Overwrite Yes the saved shift is replaced rather than added: one row remains,
            // now roster type 1 (Actual) with the new description.
            Saved("RosRosterGrid_v2", header, "Yes,Actual," + shift.Replace("Night", "Sleepover"));
            Assert.Equal("Y|1|Sleepover", Query("SELECT group_concat(Overwrite || '|' || RosterType || '|' || ShiftDescription) FROM RosterGrid"));
        }

        [Fact]
        public void PurchaseOrderRoleCombinationsAreChecked()
        {
            // Row 0 uses SUP2, WARD2 and 100-300, none granted to BUYER, and GLOVES is not SUP2's
            // item. Row 1's only fault is DIS2. Role checks are expected before the inventory
            // check.
            var context = Validated("TxGroupPurOrder", OrderHeader,
                "GLOVES,BUYER,,SUP2,WARD2,2024-03-01,2024-03-08,Q1,Supplies,Normal,,Bob,9999,admin,10,EA,2.50,Y,100-300,,",
                "PAPER,BUYER,,SUP1,WARD1,2024-03-01,2024-03-08,Q1,Supplies,Normal,,Bob,9999,admin,5,EA,4.00,N,,DIS2,");

            Assert.Equal("0,3 Role and Supplier combination is not valid.; 0,4 Role and Location combination is not valid.; "
                + "0,18 Role and Account combination is not valid.; 0,0 Supplier and Inventory Item is not valid.; "
                + "1,19 Role and Dissection combination is not valid.", Errors(context));
        }

        [Fact]
        public void DayClassesWhoseCodesRepeatAreRefused()
        {
            // Rows 0 and 1 repeat GI1 under the same code, classification and time, which is
            // reported once at row 0's Groupitem column 8. The SUN row interrupts the SAT rows,
            // and the grouping error is expected at row 4.
            var context = Validated("RosDayClass", DayClassHeader, "SAT,Saturday,Def. Class,Default,Yes,Standard,SEL1,00:00,GI1",
                "SAT,Saturday,Def. Class,Default,Yes,Standard,SEL1,00:00,GI1", "SUN,Sunday,Def. Class,Default,Yes,Standard,SEL1,00:00,GI1",
                "SAT,Saturday,RN,Nurses,Yes,Standard,SEL1,06:00,GI2", "SAT,Saturday,Def. Class,Default,Yes,Standard,SEL1,00:00,GI2");

            Assert.Equal("0,8 This group with Code 'SAT' and Classification 'Def. Class' and Time '00:00' has duplicate Groupitems. Duplicates are not allowed.; "
                + "4,0 This Code is not grouped. Codes must be grouped together and ordered in the desired Time / Classification Code / Groupitem.", Errors(context));
        }

        [Fact]
        public void AnExternalIdThatIsActiveForItsSystemIsRefused()
        {
            // Type 7 is named Payroll and already has X100 active, so only the first row is
            // refused, at its External Id column. X200 passes.
            Query("INSERT INTO AlternateIdentifierType (Id, Description, Visibility) VALUES (7, 'Payroll', 3); INSERT INTO AlternateIdentifier (TypeId, AlternateId, Active) VALUES (7, 'X100', 1)");

            Assert.Equal("0,2 External Id 'X100' already exists for system 'Payroll.'",
                Errors(Validated("EmployeeAlternateIdentifier", "Person,System,External Id", "E001,Payroll,X100", "E001,Payroll,X200")));
        }
    }
}
