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

-- Leg: the general ledger (accounts, companies, periods, dimensions, budgets), its workfiles and their tax records.
CREATE TABLE care.LegInfo (LegInfoUniq INTEGER PRIMARY KEY, EarliestPostingDate DATETIME, AccountCompanyDepth INT,
    AccountCompanySize1 INT, AccountCompanySize2 INT, AccountCompanySize3 INT, AccountCompanySize4 INT, AccountCompanySize5 INT,
    AccountCompanySize6 INT, AccountCompanySize7 INT, AccountCompanySize8 INT, AccountCompanySize9 INT, AccountCompanySize10 INT);
CREATE TABLE care.LegPeriod (LegPeriodUniq INTEGER PRIMARY KEY, StartDate DATETIME, EndDate DATETIME);
CREATE TABLE care.LegCompany (LegCompanyUniq INTEGER PRIMARY KEY, FullCompanyCode VARCHAR(20), Description VARCHAR(60), CompanyLevel INT,
    ParentCompanyPart VARCHAR(20), CompanyCode VARCHAR(20), LegAccountUniqGSTSS VARCHAR(10), LegAccountUniqGSTAcq VARCHAR(10),
    TaxABNDetailsUniq VARCHAR(10), BudgetFlag BIT);
CREATE TABLE care.LegAccountCode (LegAccountCodeUniq INTEGER PRIMARY KEY, AccountCode VARCHAR(20), Description VARCHAR(60), AccountType INT,
    DefaultSign INT, ZeroAtYearEnd INT, BankAccountType INT, BankAccountCode VARCHAR(10), LinkToLegAccountCode VARCHAR(20),
    LinkToSameCompanyLevel INT, YearEndLegAccountCode VARCHAR(20), GroupLevel INT, AccountLevel INT, Selection VARCHAR(10),
    ReportFlag1 VARCHAR(10), ReportFlag2 VARCHAR(10), ReportFlag3 VARCHAR(10), ReportFlag4 VARCHAR(10), ReportFlag5 VARCHAR(10),
    ReportFlag6 VARCHAR(10), ReportFlag7 VARCHAR(10), ReportFlag8 VARCHAR(10), ReportFlag9 VARCHAR(10), BudgetStatus INT,
    BudgetIncrease DECIMAL(18,2), LinkToCompanyLevel INT, LegAccountCodeUniqLinkTo VARCHAR(10), LegAccountCodeUniqYearEnd VARCHAR(10));
CREATE TABLE care.LegAccount (LegAccountUniq INTEGER PRIMARY KEY, FullAccountCode VARCHAR(40), LegCompanyUniq VARCHAR(10),
    LegAccountCodeUniq VARCHAR(10), AccountType INT, BankAccountType INT);
CREATE TABLE care.LegAccountDimension (LegAccountDimensionUniq INTEGER PRIMARY KEY, Id INT, Code VARCHAR(20), Description VARCHAR(60),
    DataType INT, DimensionType INT, Sequence INT, Length INT, Offset INT, Active BIT);
CREATE TABLE care.LegAccountDimensionData (LegAccountDimensionDataUniq INTEGER PRIMARY KEY, LegAccountDimensionId INT, Code VARCHAR(20),
    Description VARCHAR(60), Active BIT);
CREATE TABLE care.LegAccountOpeningBal (LegAccountOpeningBalUniq INTEGER PRIMARY KEY, AccountCode VARCHAR(40), YearNumber INT,
    StartOfFinancialYear DATETIME, Budget101 DECIMAL(18,2), Budget102 DECIMAL(18,2), Budget103 DECIMAL(18,2), Budget104 DECIMAL(18,2),
    Budget105 DECIMAL(18,2), Budget106 DECIMAL(18,2), Budget107 DECIMAL(18,2), Budget108 DECIMAL(18,2), Budget109 DECIMAL(18,2),
    Budget110 DECIMAL(18,2), Budget111 DECIMAL(18,2), Budget112 DECIMAL(18,2), Budget201 DECIMAL(18,2), Budget202 DECIMAL(18,2),
    Budget203 DECIMAL(18,2), Budget204 DECIMAL(18,2), Budget205 DECIMAL(18,2), Budget206 DECIMAL(18,2), Budget207 DECIMAL(18,2),
    Budget208 DECIMAL(18,2), Budget209 DECIMAL(18,2), Budget210 DECIMAL(18,2), Budget211 DECIMAL(18,2), Budget212 DECIMAL(18,2));
CREATE TABLE care.LegBudgetingFigures (LegBudgetingFiguresUniq INTEGER PRIMARY KEY, FullAccountCode VARCHAR(40), Year INT,
    Budget1Period01 DECIMAL(18,2), Budget1Period02 DECIMAL(18,2), Budget1Period03 DECIMAL(18,2), Budget1Period04 DECIMAL(18,2),
    Budget1Period05 DECIMAL(18,2), Budget1Period06 DECIMAL(18,2), Budget1Period07 DECIMAL(18,2), Budget1Period08 DECIMAL(18,2),
    Budget1Period09 DECIMAL(18,2), Budget1Period10 DECIMAL(18,2), Budget1Period11 DECIMAL(18,2), Budget1Period12 DECIMAL(18,2),
    Budget2Period01 DECIMAL(18,2), Budget2Period02 DECIMAL(18,2), Budget2Period03 DECIMAL(18,2), Budget2Period04 DECIMAL(18,2),
    Budget2Period05 DECIMAL(18,2), Budget2Period06 DECIMAL(18,2), Budget2Period07 DECIMAL(18,2), Budget2Period08 DECIMAL(18,2),
    Budget2Period09 DECIMAL(18,2), Budget2Period10 DECIMAL(18,2), Budget2Period11 DECIMAL(18,2), Budget2Period12 DECIMAL(18,2));
CREATE TABLE care.LegBudgetingSource (LegBudgetingSourceUniq INTEGER PRIMARY KEY, FullAccountCode VARCHAR(40), Year INT,
    CompanyCode VARCHAR(20), AccountCode VARCHAR(20), CompanyDescription VARCHAR(60), AccountDescription VARCHAR(60),
    BudgetPreviousYear DECIMAL(18,2), BudgetUpToPeriodInPreviousYear DECIMAL(18,2), ActualUpToPeriodInPreviousYear DECIMAL(18,2),
    ProjectedActual DECIMAL(18,2), Budget1Period01 DECIMAL(18,2), Budget1Period02 DECIMAL(18,2), Budget1Period03 DECIMAL(18,2),
    Budget1Period04 DECIMAL(18,2), Budget1Period05 DECIMAL(18,2), Budget1Period06 DECIMAL(18,2), Budget1Period07 DECIMAL(18,2),
    Budget1Period08 DECIMAL(18,2), Budget1Period09 DECIMAL(18,2), Budget1Period10 DECIMAL(18,2), Budget1Period11 DECIMAL(18,2),
    Budget1Period12 DECIMAL(18,2), ActualPeriod01 DECIMAL(18,2), ActualPeriod02 DECIMAL(18,2), ActualPeriod03 DECIMAL(18,2),
    ActualPeriod04 DECIMAL(18,2), ActualPeriod05 DECIMAL(18,2), ActualPeriod06 DECIMAL(18,2), ActualPeriod07 DECIMAL(18,2),
    ActualPeriod08 DECIMAL(18,2), ActualPeriod09 DECIMAL(18,2), ActualPeriod10 DECIMAL(18,2), ActualPeriod11 DECIMAL(18,2),
    ActualPeriod12 DECIMAL(18,2), AdjustToProjectionDollars DECIMAL(18,2), Reason VARCHAR(60), UnitRate DECIMAL(18,2),
    Units DECIMAL(18,2), CPIorInflation DECIMAL(18,2), PhasingType VARCHAR(20), BudgetCalculationMethod VARCHAR(20));
CREATE TABLE care.TaxABNDetails (TaxABNDetailsUniq INTEGER PRIMARY KEY, Abn DECIMAL(18,2), AbnDivision INT, flagCash INT,
    Description VARCHAR(60), PeriodFlag INT, PreiodStart DATETIME, PeriodFlagW INT, PeriodStartW DATETIME, PeriodStartI DATETIME,
    fT2 DECIMAL(18,2), fT3 DECIMAL(18,2), fT4 INT, LegAccountuniqRndCrd VARCHAR(40), legaccountuniqBnkCrd VARCHAR(40),
    WkFileCodeAqCR VARCHAR(10), WKFilecodeAqRB VARCHAR(10), legaccountuniqRndRes VARCHAR(40), legaccountuniqBnkRes VARCHAR(40),
    WkFileCodeSSCR VARCHAR(10), WkFileCodeSSRB VARCHAR(10), legaccountuniqRndW2 VARCHAR(40), legaccountuniqBnkW2 VARCHAR(40),
    WkFileCodeW2CR VARCHAR(10), WkFileCodeW2RB VARCHAR(10), legaccountuniqRndW4 VARCHAR(40), legaccountuniqBnkW4 VARCHAR(40),
    WkFileCodeW4CR VARCHAR(10), WkFileCodeW4RB VARCHAR(10), LegAccountUniqGSTSS VARCHAR(10), LegAccountUniqGSTAcq VARCHAR(10));
CREATE TABLE care.TaxGSTCategory (TaxGSTCategoryUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.TaxBASTransactionType (TaxBASTransactionTypeUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60),
    GSTProcessId INT, LegAccountUniqBank VARCHAR(10), LegAccountUniqGst VARCHAR(10), LegAccountUniqIncExp VARCHAR(10));
CREATE TABLE care.LegWorkfile (LegWorkfileUniq INTEGER PRIMARY KEY, Code VARCHAR(20), Description VARCHAR(60), GroupDate DATETIME,
    RecordCount INT, PostingStatus INT DEFAULT 0);
CREATE TABLE care.LegWorkfileGroup (LegWorkfileGroupUniq INTEGER PRIMARY KEY, LegWorkfileUniq VARCHAR(10), GroupNumber INT,
    TransactionDate DATETIME, GroupNotes VARCHAR(60), Reference1 VARCHAR(30), Reference2 VARCHAR(30), GroupAmount DECIMAL(18,2),
    FromDate DATETIME, ToDate DATETIME, GSTEntryMode INT);
CREATE TABLE care.LegWorkfileEntry (LegWorkfileEntryUniq INTEGER PRIMARY KEY, LegWorkfileGroupUniq VARCHAR(10), LegWorkfileUniq VARCHAR(10),
    AccountCode VARCHAR(40), Amount DECIMAL(18,2), TransactionNote VARCHAR(60), Sequence INT, Type INT, LegAccountUniq VARCHAR(10),
    LegAccountUniqGST VARCHAR(10), TaxGSTCode VARCHAR(10), GSTAmount DECIMAL(18,2), AmountIncGST DECIMAL(18,2),
    TaxGSTCategoryCode VARCHAR(10), GSTAccountCode VARCHAR(40));
CREATE TABLE care.TaxBASTransaction (TaxBASTransactionUniq INTEGER PRIMARY KEY, TaxBasTransactionTypeCode VARCHAR(10),
    Reference1 VARCHAR(30), Reference2 VARCHAR(30), Description VARCHAR(60), EffectDate DATETIME, Amount DECIMAL(18,2));
CREATE TABLE care.TaxBASTransactionEntry (TaxBASTransactionEntryUniq INTEGER PRIMARY KEY, TaxBasTransactionUniq VARCHAR(10),
    TaxGSTCode VARCHAR(10), LegAccountCodeBank VARCHAR(40), LegAccountCodeGst VARCHAR(40), LegAccountCodeIncExp VARCHAR(40),
    Amount DECIMAL(18,2));
CREATE TABLE care.TaxGSTDetails (TaxGSTDetailsUniq INTEGER PRIMARY KEY, SourceUniq VARCHAR(10), Amount DECIMAL(18,2),
    GSTAmount DECIMAL(18,2), PostedDate DATETIME, TaxGSTCode VARCHAR(10), AccountCode VARCHAR(40));
CREATE TABLE care.LegIntegrationLink (LegIntegrationLinkUniq INTEGER PRIMARY KEY, LegWorkfileGroupUniq VARCHAR(10),
    SourceRecordUniq VARCHAR(10), ProgramId INT, ProgramName VARCHAR(30), ProcessId INT, EffectiveDate DATETIME);
INSERT INTO care.LookupName (TableName) VALUES ('LegAccountCode');
INSERT INTO care.LookupColumn (LookupNameUniq, ColumnName) SELECT MAX(LookupNameUniq), 'AccountType' FROM care.LookupName;
INSERT INTO care.LookupColumnValueInt (LookupColumnUniq, IntValue, Description, SortOrder)
    SELECT (SELECT MAX(LookupColumnUniq) FROM care.LookupColumn), * FROM (VALUES (0, 'Posting', 1), (1, 'Totalling', 2), (2, 'Heading', 3), (3, 'Parent', 4));
INSERT INTO care.LookupName (TableName) VALUES ('LegWorkfileGroup');
INSERT INTO care.LookupColumn (LookupNameUniq, ColumnName) SELECT MAX(LookupNameUniq), 'GSTEntryMode' FROM care.LookupName;
INSERT INTO care.LookupColumnValueInt (LookupColumnUniq, IntValue, Description, SortOrder)
    SELECT (SELECT MAX(LookupColumnUniq) FROM care.LookupColumn), * FROM (VALUES (0, 'Exclusive', 1), (1, 'Inclusive', 2));
