-- Seed of the care database stand-in: the schema and data the plug-in's start needs.
CREATE TABLE care.care_db_type (dbType INT);
INSERT INTO care.care_db_type VALUES (1);

CREATE TABLE care.version (version VARCHAR(20));
INSERT INTO care.version VALUES ('90804.046');

CREATE TABLE care.JalraNexVersion (Version VARCHAR(20));

CREATE TABLE care.Operator (OperatorUniq VARCHAR(10) PRIMARY KEY, OperatorId VARCHAR(30), Name VARCHAR(60));
INSERT INTO care.Operator VALUES ('1', 'admin', 'Administrator');

CREATE TABLE care.Logon (
    LogonUniq INTEGER PRIMARY KEY, OperatorUniq VARCHAR(10), MachineName VARCHAR(60), UserName VARCHAR(60),
    LogonTime DATETIME, LogoffTime DATETIME, ModuleId INT, AuthenticationType INT, Domain VARCHAR(60),
    ExePath VARCHAR(260), OperatingSystem VARCHAR(100));

CREATE TABLE care.ResResidentSPSetup (
    ResResidentSPSetupUniq INT PRIMARY KEY,
    TextField01Desc VARCHAR(50),
    TextField01Used BIT,
    DateField01Desc VARCHAR(50),
    DateField01Used BIT,
    NumbField01Desc VARCHAR(50),
    NumbField01Used BIT,
    TextField02Desc VARCHAR(50),
    TextField02Used BIT,
    DateField02Desc VARCHAR(50),
    DateField02Used BIT,
    NumbField02Desc VARCHAR(50),
    NumbField02Used BIT,
    TextField03Desc VARCHAR(50),
    TextField03Used BIT,
    DateField03Desc VARCHAR(50),
    DateField03Used BIT,
    NumbField03Desc VARCHAR(50),
    NumbField03Used BIT,
    TextField04Desc VARCHAR(50),
    TextField04Used BIT,
    DateField04Desc VARCHAR(50),
    DateField04Used BIT,
    NumbField04Desc VARCHAR(50),
    NumbField04Used BIT,
    TextField05Desc VARCHAR(50),
    TextField05Used BIT,
    DateField05Desc VARCHAR(50),
    DateField05Used BIT,
    NumbField05Desc VARCHAR(50),
    NumbField05Used BIT,
    TextField06Desc VARCHAR(50),
    TextField06Used BIT,
    DateField06Desc VARCHAR(50),
    DateField06Used BIT,
    NumbField06Desc VARCHAR(50),
    NumbField06Used BIT,
    TextField07Desc VARCHAR(50),
    TextField07Used BIT,
    DateField07Desc VARCHAR(50),
    DateField07Used BIT,
    NumbField07Desc VARCHAR(50),
    NumbField07Used BIT,
    TextField08Desc VARCHAR(50),
    TextField08Used BIT,
    DateField08Desc VARCHAR(50),
    DateField08Used BIT,
    NumbField08Desc VARCHAR(50),
    NumbField08Used BIT,
    TextField09Desc VARCHAR(50),
    TextField09Used BIT,
    DateField09Desc VARCHAR(50),
    DateField09Used BIT,
    NumbField09Desc VARCHAR(50),
    NumbField09Used BIT,
    TextField10Desc VARCHAR(50),
    TextField10Used BIT,
    DateField10Desc VARCHAR(50),
    DateField10Used BIT,
    NumbField10Desc VARCHAR(50),
    NumbField10Used BIT,
    TextField11Desc VARCHAR(50),
    TextField11Used BIT,
    DateField11Desc VARCHAR(50),
    DateField11Used BIT,
    NumbField11Desc VARCHAR(50),
    NumbField11Used BIT,
    TextField12Desc VARCHAR(50),
    TextField12Used BIT,
    DateField12Desc VARCHAR(50),
    DateField12Used BIT,
    NumbField12Desc VARCHAR(50),
    NumbField12Used BIT,
    TextField13Desc VARCHAR(50),
    TextField13Used BIT,
    DateField13Desc VARCHAR(50),
    DateField13Used BIT,
    NumbField13Desc VARCHAR(50),
    NumbField13Used BIT,
    TextField14Desc VARCHAR(50),
    TextField14Used BIT,
    DateField14Desc VARCHAR(50),
    DateField14Used BIT,
    NumbField14Desc VARCHAR(50),
    NumbField14Used BIT,
    TextField15Desc VARCHAR(50),
    TextField15Used BIT,
    DateField15Desc VARCHAR(50),
    DateField15Used BIT,
    NumbField15Desc VARCHAR(50),
    NumbField15Used BIT,
    TextField16Desc VARCHAR(50),
    TextField16Used BIT,
    DateField16Desc VARCHAR(50),
    DateField16Used BIT,
    NumbField16Desc VARCHAR(50),
    NumbField16Used BIT,
    TextField17Desc VARCHAR(50),
    TextField17Used BIT,
    DateField17Desc VARCHAR(50),
    DateField17Used BIT,
    NumbField17Desc VARCHAR(50),
    NumbField17Used BIT,
    TextField18Desc VARCHAR(50),
    TextField18Used BIT,
    DateField18Desc VARCHAR(50),
    DateField18Used BIT,
    NumbField18Desc VARCHAR(50),
    NumbField18Used BIT,
    TextField19Desc VARCHAR(50),
    TextField19Used BIT,
    DateField19Desc VARCHAR(50),
    DateField19Used BIT,
    NumbField19Desc VARCHAR(50),
    NumbField19Used BIT,
    TextField20Desc VARCHAR(50),
    TextField20Used BIT,
    DateField20Desc VARCHAR(50),
    DateField20Used BIT,
    NumbField20Desc VARCHAR(50),
    NumbField20Used BIT);
INSERT INTO care.ResResidentSPSetup (ResResidentSPSetupUniq, TextField01Desc, TextField01Used) VALUES (1, 'Preferred name', 1);

CREATE TABLE care.PaySPSetup (
    PaySPSetupUniq INT PRIMARY KEY,
    Field01Desc VARCHAR(50),
    Field01Used BIT,
    Field01Type SMALLINT,
    Field02Desc VARCHAR(50),
    Field02Used BIT,
    Field02Type SMALLINT,
    Field03Desc VARCHAR(50),
    Field03Used BIT,
    Field03Type SMALLINT,
    Field04Desc VARCHAR(50),
    Field04Used BIT,
    Field04Type SMALLINT,
    Field05Desc VARCHAR(50),
    Field05Used BIT,
    Field05Type SMALLINT,
    Field06Desc VARCHAR(50),
    Field06Used BIT,
    Field06Type SMALLINT,
    Field07Desc VARCHAR(50),
    Field07Used BIT,
    Field07Type SMALLINT,
    Field08Desc VARCHAR(50),
    Field08Used BIT,
    Field08Type SMALLINT,
    Field09Desc VARCHAR(50),
    Field09Used BIT,
    Field09Type SMALLINT,
    Field10Desc VARCHAR(50),
    Field10Used BIT,
    Field10Type SMALLINT,
    Field11Desc VARCHAR(50),
    Field11Used BIT,
    Field11Type SMALLINT,
    Field12Desc VARCHAR(50),
    Field12Used BIT,
    Field12Type SMALLINT,
    Field13Desc VARCHAR(50),
    Field13Used BIT,
    Field13Type SMALLINT,
    Field14Desc VARCHAR(50),
    Field14Used BIT,
    Field14Type SMALLINT,
    Field15Desc VARCHAR(50),
    Field15Used BIT,
    Field15Type SMALLINT,
    Field16Desc VARCHAR(50),
    Field16Used BIT,
    Field16Type SMALLINT,
    Field17Desc VARCHAR(50),
    Field17Used BIT,
    Field17Type SMALLINT,
    Field18Desc VARCHAR(50),
    Field18Used BIT,
    Field18Type SMALLINT,
    Field19Desc VARCHAR(50),
    Field19Used BIT,
    Field19Type SMALLINT,
    Field20Desc VARCHAR(50),
    Field20Used BIT,
    Field20Type SMALLINT);
INSERT INTO care.PaySPSetup (PaySPSetupUniq, Field01Desc, Field01Used, Field01Type) VALUES (1, 'Locker number', 1, 0);

-- Lookups: the stored values of a table's columns and their descriptions.
CREATE TABLE care.LookupName (LookupNameUniq INTEGER PRIMARY KEY, TableName VARCHAR(60));
CREATE TABLE care.LookupColumn (LookupColumnUniq INTEGER PRIMARY KEY, LookupNameUniq INT REFERENCES LookupName (LookupNameUniq), ColumnName VARCHAR(60));
CREATE TABLE care.LookupColumnValueInt (LookupColumnUniq INT REFERENCES LookupColumn (LookupColumnUniq), IntValue INT, Description VARCHAR(60), SortOrder INT);
CREATE TABLE care.LookupColumnValueChar (LookupColumnUniq INT REFERENCES LookupColumn (LookupColumnUniq), CharValue VARCHAR(10), Description VARCHAR(60), SortOrder INT);

-- Tables of the writebacks directly in the plug-in's src folder.
CREATE TABLE care.PayBank (PayBankUniq INTEGER PRIMARY KEY, BSB VARCHAR(7), BankAbbreviation VARCHAR(10), BankName VARCHAR(60), Branch VARCHAR(60), AllowContra INT, ContraRef VARCHAR(20), BankDDTType VARCHAR(1));
CREATE TABLE care.PayBankAccount (PayBankAccountUniq INTEGER PRIMARY KEY, Code VARCHAR(10), AccountNr VARCHAR(20), BankBSB VARCHAR(7), AccountName VARCHAR(60), DDTUserIdNumber VARCHAR(10), DDTDefaultReference VARCHAR(20), DDTUserName VARCHAR(30));
CREATE TABLE care.PayExpenseLink (PayExpenseLinkUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.HrmPosition (HrmPositionUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60), NrIncumbents INT, Review DATETIME, EffectFrom DATETIME, EffectTo DATETIME, FullPart INT, PermCasual INT, Notes VARCHAR(200), PositionLevelDescCode VARCHAR(10), PositionGroupDescCode VARCHAR(10), StreamDescCode VARCHAR(10), PositionStatusDescCode VARCHAR(10), AscoDescCode VARCHAR(10), PositionReportsToCode VARCHAR(10), AssessProfileCode VARCHAR(10));
INSERT INTO care.LookupName (TableName) VALUES ('HrmPosition');
INSERT INTO care.LookupColumn (LookupNameUniq, ColumnName) SELECT LookupNameUniq, 'FullPart' FROM care.LookupName WHERE TableName = 'HrmPosition';
INSERT INTO care.LookupColumn (LookupNameUniq, ColumnName) SELECT LookupNameUniq, 'PermCasual' FROM care.LookupName WHERE TableName = 'HrmPosition';
INSERT INTO care.LookupColumnValueInt SELECT LookupColumnUniq, 1, 'Full Time', 1 FROM care.LookupColumn WHERE ColumnName = 'FullPart';
INSERT INTO care.LookupColumnValueInt SELECT LookupColumnUniq, 2, 'Part Time', 2 FROM care.LookupColumn WHERE ColumnName = 'FullPart';
INSERT INTO care.LookupColumnValueInt SELECT LookupColumnUniq, 1, 'Permanent', 1 FROM care.LookupColumn WHERE ColumnName = 'PermCasual';
INSERT INTO care.LookupColumnValueInt SELECT LookupColumnUniq, 2, 'Casual', 2 FROM care.LookupColumn WHERE ColumnName = 'PermCasual';

-- Pur, Ros, Schedule and Trd writebacks.
CREATE TABLE care.PurUOM (PurUOMUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.PurInventory (PurInventoryUniq INTEGER PRIMARY KEY, InventoryId VARCHAR(20), Description VARCHAR(60), UOMNr INT, PurUOMCode VARCHAR(10),
    OrganisationCode VARCHAR(20), OrganisationUniq VARCHAR(10), PackageSize INT, LegAccountCode VARCHAR(40), CrdDissectionCode VARCHAR(20), GstStatus INT,
    UnitPrice DECIMAL(18,2), IsContractedPrice INT, IsCapitalItem INT, StartDate DATETIME, EndDate DATETIME, SupplierReference VARCHAR(30), Brand VARCHAR(30));
CREATE TABLE care.PurLocation (PurLocationUniq INTEGER PRIMARY KEY, Code VARCHAR(20), Description VARCHAR(60), LocationTypeCode VARCHAR(20), LocationCodeParent VARCHAR(20),
    DelAddress1 VARCHAR(60), DelAddress2 VARCHAR(60), DelAddress3 VARCHAR(60), SuburbCodeDel VARCHAR(60), PostCodeDel VARCHAR(10), DelPhone VARCHAR(20), DelFax VARCHAR(20), DelContact VARCHAR(60),
    InvAddress1 VARCHAR(60), InvAddress2 VARCHAR(60), InvAddress3 VARCHAR(60), SuburbCodeInv VARCHAR(60), PostCodeInv VARCHAR(10), InvPhone VARCHAR(20), InvFax VARCHAR(20), InvContact VARCHAR(60),
    CrdAnalysisCode VARCHAR(20));
CREATE TABLE care.TxGroupPurOrder (TxGroupPurOrderUniq INTEGER PRIMARY KEY, SequenceNo VARCHAR(20), CreatorOperatorCode VARCHAR(30), CreatorRoleCode VARCHAR(20), SupplierCode VARCHAR(20),
    LocationCode VARCHAR(20), OrderDate DATETIME, DateDue DATETIME, QuoteReference VARCHAR(30), Description VARCHAR(60), UrgencyStatus VARCHAR(20), DeliveryInstructions VARCHAR(100),
    Contact VARCHAR(60), Phone VARCHAR(20));
CREATE TABLE care.TxDetailPurOrder (TxDetailPurOrderUniq INTEGER PRIMARY KEY, TxGroupPurOrderUniq VARCHAR(10), PurInventoryCode VARCHAR(20), Quantity DECIMAL(18,2), UOMCode VARCHAR(10),
    Rate DECIMAL(18,2), HasGST VARCHAR(1), LegAccountCode VARCHAR(40), CrdDissectionCode VARCHAR(20), Note VARCHAR(100));
CREATE TABLE care.RosSecurityGroup (RosSecurityGroupUniq INTEGER PRIMARY KEY, Code VARCHAR(20), Description VARCHAR(60), GlobalAccess INT);
CREATE TABLE care.RosSecurityGroupDomain (RosSecurityGroupDomainUniq INTEGER PRIMARY KEY, SecurityGroup VARCHAR(20), Domain VARCHAR(20));
CREATE TABLE care.RosDayClass (RosDayClassUniq INTEGER PRIMARY KEY, Code VARCHAR(20), Description VARCHAR(60), ClassificationCode VARCHAR(20), ClassificationDescription VARCHAR(60),
    ActiveFlag INT, CostingRule INT, SelectorCode VARCHAR(20), Time VARCHAR(8), GroupitemCode VARCHAR(20), Position INT);
CREATE TABLE care.RosRosterGrid (RosRosterGridUniq INTEGER PRIMARY KEY, PersonId VARCHAR(20), Surname VARCHAR(60), FirstName VARCHAR(60), RosterDay DATETIME, StartTime VARCHAR(8),
    EndTime VARCHAR(8), ClassificationCode VARCHAR(20), PayCostCentreCode VARCHAR(20), Description VARCHAR(60), LocationCode VARCHAR(20), MiscBreak VARCHAR(8), Break1Start VARCHAR(8),
    Break1End VARCHAR(8), Break2Start VARCHAR(8), Break2End VARCHAR(8), InCharge INT, LeaveTypeCode VARCHAR(20), Training1Start VARCHAR(8), Training1End VARCHAR(8),
    PayDayTypeCodeAlt VARCHAR(20), PayItems VARCHAR(200));
-- The shifts of the roster grid writebacks (RosterGrid, RosterGrid_v001, RosRosterGrid_v2).
CREATE TABLE care.RosterGrid (RosterGridUniq INTEGER PRIMARY KEY, Overwrite VARCHAR(1), RosterType INT, ScheduleCode VARCHAR(20), DomainCode VARCHAR(20), ShiftDay DATETIME,
    PersonId VARCHAR(20), PositionY INT, ShiftDescription VARCHAR(60), InCharge INT, StartTime DATETIME, EndTime DATETIME, MiscBreaks DATETIME, ClassificationCode VARCHAR(20),
    CostCentreCode VARCHAR(20), LocationCode VARCHAR(20), SplitCode VARCHAR(20), Break1Start DATETIME, Break1End DATETIME, LeaveTypeCode VARCHAR(20), WorkShift INT,
    PayDayTypeCodeAlternate VARCHAR(20));
CREATE TABLE care.EmployeeAlternateIdentifier (EmployeeAlternateIdentifierUniq INTEGER PRIMARY KEY, PersonId VARCHAR(20), ExternalSystemCode VARCHAR(60), ExternalId VARCHAR(30));
CREATE TABLE care.AlternateIdentifierType (Id INT, Description VARCHAR(60), Visibility INT);
CREATE TABLE care.AlternateIdentifier (AlternateIdentifierUniq INTEGER PRIMARY KEY, TypeId INT, AlternateId VARCHAR(30), Active BIT);
CREATE TABLE care.PlnClientNoteType (PlnClientNoteTypeUniq INTEGER PRIMARY KEY, Code VARCHAR(20));
CREATE TABLE care.PlnClientNote (PlnClientNoteUniq INTEGER PRIMARY KEY, ClientId VARCHAR(20), ClientNoteType VARCHAR(20), NoteText VARCHAR(500), EmployeeId VARCHAR(20), Urgency INT,
    FollowUpRequired BIT, Favourite BIT);
CREATE TABLE care.TrdClient (TrdClientUniq INTEGER PRIMARY KEY, PersonUniq VARCHAR(10), OrganisationUniq VARCHAR(10));
CREATE TABLE care.TrdClientOrganisation (TrdClientOrganisationUniq INTEGER PRIMARY KEY, Code VARCHAR(20), Description VARCHAR(60), ABN VARCHAR(20), ACN VARCHAR(20),
    StreetAddress1 VARCHAR(60), StreetAddress2 VARCHAR(60), StreetAddress3 VARCHAR(60), StreetSuburb VARCHAR(60), PostalAddress1 VARCHAR(60), PostalAddress2 VARCHAR(60),
    PostalAddress3 VARCHAR(60), PostalSuburb VARCHAR(60), ContactName VARCHAR(60), PhoneNumber VARCHAR(20), FaxNumber VARCHAR(20), ParentOrganisationCode VARCHAR(20),
    MobileNumber VARCHAR(20), Email VARCHAR(100), CCEmail VARCHAR(100), Comments VARCHAR(500), PrimaryContactTitle VARCHAR(20), PrimaryContactFirstName VARCHAR(60),
    PrimaryContactSurname VARCHAR(60), PrimaryContactPosition VARCHAR(60), PrimaryContactPhone VARCHAR(20), PrimaryContactEmail VARCHAR(100), SecondaryContactTitle VARCHAR(20),
    SecondaryContactFirstName VARCHAR(60), SecondaryContactSurname VARCHAR(60), SecondaryContactPosition VARCHAR(60), SecondaryContactPhone VARCHAR(20), SecondaryContactEmail VARCHAR(100));
CREATE TABLE care.TrdClientPerson (TrdClientPersonUniq INTEGER PRIMARY KEY, PersonId VARCHAR(20), FirstName VARCHAR(60), Surname VARCHAR(60), MiddleName VARCHAR(60), PrefName VARCHAR(60),
    Title VARCHAR(20), Gender VARCHAR(1), Birthday DATETIME, HomePhone VARCHAR(20), WorkPhone VARCHAR(20), MobilePhone VARCHAR(20), FaxNumber VARCHAR(20), OtherPhone VARCHAR(20),
    AddressType VARCHAR(20), MaritalType VARCHAR(20), LanguageType VARCHAR(20), Email VARCHAR(100), LanguageFluency VARCHAR(20), LanguageComments VARCHAR(200), CCEmail VARCHAR(100),
    Comments VARCHAR(500));
CREATE TABLE care.TrdClientAccount (TrdClientAccountUniq INTEGER PRIMARY KEY, ClientCode VARCHAR(20), ProfitCentre VARCHAR(20), StartDate DATETIME, EndDate DATETIME,
    ClientAccountNo VARCHAR(20), Description VARCHAR(60), BranchCode VARCHAR(20), BankAccountNo VARCHAR(20), DDTReference VARCHAR(20), TermsOrigin INT, TermsDays INT,
    BPayCustomerReferenceNumber VARCHAR(30));
CREATE TABLE care.TrdProfitCentre (TrdProfitCentreUniq INTEGER PRIMARY KEY, Code VARCHAR(20), Description VARCHAR(60), ControlAccount VARCHAR(40), GSTAccount VARCHAR(40),
    CashAccount VARCHAR(40), BankAccount VARCHAR(40), DefaultIncomeCompany VARCHAR(40), InvoiceJournalCode VARCHAR(20), InvoiceJournalDescription VARCHAR(60),
    ReceiptJournalCode VARCHAR(20), ReceiptJournalDescription VARCHAR(60), DepositJournalCode VARCHAR(20), DepositJournalDescription VARCHAR(60));
CREATE TABLE care.TrdSaleType (TrdSaleTypeUniq INTEGER PRIMARY KEY, Code VARCHAR(20), Description VARCHAR(60), Rate DECIMAL(18,2), GSTCategoryCode VARCHAR(10),
    IncomeAccountCode VARCHAR(40), OverrideSaleTypeCompanyType INT);
CREATE TABLE care.TxGroupDtInvoice (TxGroupDtInvoiceUniq INTEGER PRIMARY KEY, ClientAccountNo VARCHAR(20), InvoiceNo VARCHAR(20), InvoiceDescription VARCHAR(60), Reference VARCHAR(30),
    Contact VARCHAR(60), InvoiceDate DATETIME, DueDate DATETIME, SaleItem VARCHAR(20), LineNotes VARCHAR(200), TaxGSTCategory VARCHAR(10), Quantity DECIMAL(18,2),
    Rate DECIMAL(18,2), TxInvoiceStatusId INT);
-- Tables of other areas that these writebacks' checks read (only the columns they read).
CREATE TABLE care.Person (PersonUniq INTEGER PRIMARY KEY, PersonId VARCHAR(20));
CREATE TABLE care.PayEmployee (PersonUniq VARCHAR(10));
CREATE TABLE care.ResResident (PersonUniq VARCHAR(10));
CREATE TABLE care.Organisation (OrganisationUniq INTEGER PRIMARY KEY, Code VARCHAR(20));
CREATE TABLE care.CrdSupplier (OrganisationUniq VARCHAR(10));
CREATE TABLE care.CrdDissection (CrdDissectionUniq INTEGER PRIMARY KEY, Code VARCHAR(20));
CREATE TABLE care.CrdAnalysis (CrdAnalysisUniq INTEGER PRIMARY KEY, Code VARCHAR(20));
CREATE TABLE care.LegAccount (LegAccountUniq INTEGER PRIMARY KEY, FullAccountCode VARCHAR(40), AccountType INT);
CREATE TABLE care.LegCompany (LegCompanyUniq INTEGER PRIMARY KEY, FullCompanyCode VARCHAR(40));
CREATE TABLE care.TaxGSTCategory (TaxGSTCategoryUniq INTEGER PRIMARY KEY, Code VARCHAR(10));
CREATE TABLE care.Location (LocationUniq INTEGER PRIMARY KEY, LocationId VARCHAR(20));
CREATE TABLE care.LocationType (LocationTypeUniq INTEGER PRIMARY KEY, LocationTypeId VARCHAR(20));
CREATE TABLE care.Suburb (SuburbUniq INTEGER PRIMARY KEY, Suburb VARCHAR(60), PostCode VARCHAR(10));
CREATE TABLE care.SecurityGroup (SecurityGroupUniq INTEGER PRIMARY KEY, Code VARCHAR(20));
CREATE TABLE care.SecurityGroupOperator (SecurityGroupUniq VARCHAR(10), OperatorUniq VARCHAR(10));
CREATE TABLE care.SecurityGroupPurLocation (SecurityGroupUniq VARCHAR(10), PurLocationUniq VARCHAR(10));
CREATE TABLE care.SecurityGroupPurCrdSupplier (SecurityGroupUniq VARCHAR(10), OrganisationUniq VARCHAR(10));
CREATE TABLE care.SecurityGroupPurCrdDissection (SecurityGroupUniq VARCHAR(10), CrdDissectionUniq VARCHAR(10));
CREATE TABLE care.SecurityGroupPurLegAccount (SecurityGroupUniq VARCHAR(10), LegAccountUniq VARCHAR(10));
CREATE TABLE care.PayClassification (PayClassificationUniq INTEGER PRIMARY KEY, Code VARCHAR(20));
CREATE TABLE care.PayCostCentre (PayCostCentreUniq INTEGER PRIMARY KEY, Code VARCHAR(20));
CREATE TABLE care.PaySplit (PaySplitUniq INTEGER PRIMARY KEY, Code VARCHAR(20));
CREATE TABLE care.PayLeaveType (PayLeaveTypeUniq INTEGER PRIMARY KEY, Code VARCHAR(20));
CREATE TABLE care.PayDayType (PayDayTypeUniq INTEGER PRIMARY KEY, Code VARCHAR(20));
CREATE TABLE care.PayPeriodSchedule (PayPeriodScheduleUniq INTEGER PRIMARY KEY, Code VARCHAR(20));
CREATE TABLE care.PaySelector (PaySelectorUniq INTEGER PRIMARY KEY, Code VARCHAR(20));
CREATE TABLE care.PayGroupitem (PayGroupitemUniq INTEGER PRIMARY KEY, Code VARCHAR(20));
CREATE TABLE care.RosDomain (RosDomainUniq INTEGER PRIMARY KEY, RosDomainId VARCHAR(20));
-- Their lookups.
INSERT INTO care.LookupName (TableName) VALUES ('PurInventory');
INSERT INTO care.LookupColumn (LookupNameUniq, ColumnName) SELECT MAX(LookupNameUniq), 'GstStatus' FROM care.LookupName;
INSERT INTO care.LookupColumnValueInt SELECT MAX(LookupColumnUniq), 0, 'GST Free', 1 FROM care.LookupColumn;
INSERT INTO care.LookupColumnValueInt SELECT MAX(LookupColumnUniq), 1, 'GST Applies', 2 FROM care.LookupColumn;
INSERT INTO care.LookupColumn (LookupNameUniq, ColumnName) SELECT MAX(LookupNameUniq), 'IsContractedPrice' FROM care.LookupName;
INSERT INTO care.LookupColumnValueInt SELECT MAX(LookupColumnUniq), 0, 'No', 1 FROM care.LookupColumn;
INSERT INTO care.LookupColumnValueInt SELECT MAX(LookupColumnUniq), 1, 'Yes', 2 FROM care.LookupColumn;
INSERT INTO care.LookupColumn (LookupNameUniq, ColumnName) SELECT MAX(LookupNameUniq), 'IsCapitalItem' FROM care.LookupName;
INSERT INTO care.LookupColumnValueInt SELECT MAX(LookupColumnUniq), 0, 'No', 1 FROM care.LookupColumn;
INSERT INTO care.LookupColumnValueInt SELECT MAX(LookupColumnUniq), 1, 'Yes', 2 FROM care.LookupColumn;
INSERT INTO care.LookupName (TableName) VALUES ('RosSecurityGroup');
INSERT INTO care.LookupColumn (LookupNameUniq, ColumnName) SELECT MAX(LookupNameUniq), 'GlobalAccess' FROM care.LookupName;
INSERT INTO care.LookupColumnValueInt SELECT MAX(LookupColumnUniq), 0, 'No', 1 FROM care.LookupColumn;
INSERT INTO care.LookupColumnValueInt SELECT MAX(LookupColumnUniq), 1, 'Yes', 2 FROM care.LookupColumn;
INSERT INTO care.LookupName (TableName) VALUES ('RosDayClass');
INSERT INTO care.LookupColumn (LookupNameUniq, ColumnName) SELECT MAX(LookupNameUniq), 'ActiveFlag' FROM care.LookupName;
INSERT INTO care.LookupColumnValueInt SELECT MAX(LookupColumnUniq), 0, 'No', 1 FROM care.LookupColumn;
INSERT INTO care.LookupColumnValueInt SELECT MAX(LookupColumnUniq), 1, 'Yes', 2 FROM care.LookupColumn;
INSERT INTO care.LookupColumn (LookupNameUniq, ColumnName) SELECT MAX(LookupNameUniq), 'CostingRule' FROM care.LookupName;
INSERT INTO care.LookupColumnValueInt SELECT MAX(LookupColumnUniq), 0, 'Standard', 1 FROM care.LookupColumn;
INSERT INTO care.LookupColumnValueInt SELECT MAX(LookupColumnUniq), 1, 'Penalty', 2 FROM care.LookupColumn;
INSERT INTO care.LookupName (TableName) VALUES ('RosRoster');
INSERT INTO care.LookupColumn (LookupNameUniq, ColumnName) SELECT MAX(LookupNameUniq), 'RosterType' FROM care.LookupName;
INSERT INTO care.LookupColumnValueInt SELECT MAX(LookupColumnUniq), 0, 'Master', 1 FROM care.LookupColumn;
INSERT INTO care.LookupColumnValueInt SELECT MAX(LookupColumnUniq), 1, 'Actual', 2 FROM care.LookupColumn;
INSERT INTO care.LookupName (TableName) VALUES ('RosRosterGrid');
INSERT INTO care.LookupColumn (LookupNameUniq, ColumnName) SELECT MAX(LookupNameUniq), 'InCharge' FROM care.LookupName;
INSERT INTO care.LookupColumnValueInt SELECT MAX(LookupColumnUniq), 0, 'No', 1 FROM care.LookupColumn;
INSERT INTO care.LookupColumnValueInt SELECT MAX(LookupColumnUniq), 1, 'Yes', 2 FROM care.LookupColumn;
INSERT INTO care.LookupColumn (LookupNameUniq, ColumnName) SELECT MAX(LookupNameUniq), 'WorkShift' FROM care.LookupName;
INSERT INTO care.LookupColumnValueInt SELECT MAX(LookupColumnUniq), 0, 'No', 1 FROM care.LookupColumn;
INSERT INTO care.LookupColumnValueInt SELECT MAX(LookupColumnUniq), 1, 'Yes', 2 FROM care.LookupColumn;
INSERT INTO care.LookupName (TableName) VALUES ('PlnClientNote');
INSERT INTO care.LookupColumn (LookupNameUniq, ColumnName) SELECT MAX(LookupNameUniq), 'Urgency' FROM care.LookupName;
INSERT INTO care.LookupColumnValueInt SELECT MAX(LookupColumnUniq), 0, 'Normal', 1 FROM care.LookupColumn;
INSERT INTO care.LookupColumnValueInt SELECT MAX(LookupColumnUniq), 1, 'Urgent', 2 FROM care.LookupColumn;
INSERT INTO care.LookupName (TableName) VALUES ('TrdClientAccount');
INSERT INTO care.LookupColumn (LookupNameUniq, ColumnName) SELECT MAX(LookupNameUniq), 'TermsOrigin' FROM care.LookupName;
INSERT INTO care.LookupColumnValueInt SELECT MAX(LookupColumnUniq), 0, 'Invoice Date', 1 FROM care.LookupColumn;
INSERT INTO care.LookupColumnValueInt SELECT MAX(LookupColumnUniq), 1, 'End of Month', 2 FROM care.LookupColumn;
INSERT INTO care.LookupName (TableName) VALUES ('TxGroupDtInvoice');
INSERT INTO care.LookupColumn (LookupNameUniq, ColumnName) SELECT MAX(LookupNameUniq), 'TxInvoiceStatusId' FROM care.LookupName;
INSERT INTO care.LookupColumnValueInt SELECT MAX(LookupColumnUniq), 0, 'Draft', 1 FROM care.LookupColumn;
INSERT INTO care.LookupColumnValueInt SELECT MAX(LookupColumnUniq), 1, 'Posted', 2 FROM care.LookupColumn;
INSERT INTO care.LookupName (TableName) VALUES ('TrdSaleType');
INSERT INTO care.LookupColumn (LookupNameUniq, ColumnName) SELECT MAX(LookupNameUniq), 'OverrideSaleTypeCompanyType' FROM care.LookupName;
INSERT INTO care.LookupColumnValueInt SELECT MAX(LookupColumnUniq), 0, 'No', 1 FROM care.LookupColumn;
INSERT INTO care.LookupColumnValueInt SELECT MAX(LookupColumnUniq), 1, 'Yes', 2 FROM care.LookupColumn;
INSERT INTO care.LookupName (TableName) VALUES ('Person');
INSERT INTO care.LookupColumn (LookupNameUniq, ColumnName) SELECT MAX(LookupNameUniq), 'Gender' FROM care.LookupName;
INSERT INTO care.LookupColumnValueChar SELECT MAX(LookupColumnUniq), 'M', 'Male', 1 FROM care.LookupColumn;
INSERT INTO care.LookupColumnValueChar SELECT MAX(LookupColumnUniq), 'F', 'Female', 2 FROM care.LookupColumn;
INSERT INTO care.LookupColumnValueChar SELECT MAX(LookupColumnUniq), 'U', 'Unknown', 3 FROM care.LookupColumn;
