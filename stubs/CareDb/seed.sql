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

-- Res: residents, accommodation, locations, billing rates, standing journals and resident workfiles.
-- Person, Suburb, MaritalType and AddressType are shared with the Common writebacks.
CREATE TABLE IF NOT EXISTS care.Person (PersonUniq INTEGER PRIMARY KEY, PersonId VARCHAR(20), FirstName VARCHAR(60), MiddleName VARCHAR(60), Surname VARCHAR(60), Gender VARCHAR(1), Title VARCHAR(20), DoB DATETIME, MaritalType VARCHAR(10), HomePhone VARCHAR(30), WorkPhone VARCHAR(30), MobilePhone VARCHAR(30), Email VARCHAR(100), BillingAddressType VARCHAR(10));
CREATE TABLE IF NOT EXISTS care.Suburb (SuburbUniq INTEGER PRIMARY KEY, Suburb VARCHAR(60), PostCode VARCHAR(10));
CREATE TABLE IF NOT EXISTS care.MaritalType (MaritalTypeUniq INTEGER PRIMARY KEY, MaritalTypeId VARCHAR(10), Description VARCHAR(60));
CREATE TABLE IF NOT EXISTS care.AddressType (AddressTypeUniq INTEGER PRIMARY KEY, AddressTypeId VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.ResReligion (ResReligionUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.ResBillingType (ResBillingTypeUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.ResExtraServiceRate (ResExtraServiceRateUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.ResEntryType (ResEntryTypeUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.ResDepartureType (ResDepartureTypeUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.ResResidentialType (ResResidentialTypeUniq INTEGER PRIMARY KEY, ResidentialTypeId VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.ResLocationType (ResLocationTypeUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.ResRCSClass (ResRCSClassUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60), HospitalClass VARCHAR(10), Rating INT);
CREATE TABLE care.ResService (ResServiceUniq INTEGER PRIMARY KEY, RacsNumber VARCHAR(20), Name VARCHAR(60));
CREATE TABLE care.ResTransType (ResTransTypeUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60), LegAccountCode VARCHAR(30), CompanyLevelFlag INT, TaxGSTCategory VARCHAR(10), ReceiptTransaction INT);
CREATE TABLE care.ResAccommodation (ResAccommodationUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60), ResTransTypeCode VARCHAR(10),
    IncludeFirstDay VARCHAR(1), IncludeLastDay INT, PeriodStart DATETIME, PeriodEnd DATETIME, WardType VARCHAR(20), PayBankBSB VARCHAR(7), DDTAcctNumber VARCHAR(20),
    DDTAcctName VARCHAR(60), PeriodType INT, RCSIncludeFirstDay INT, RCSIncludeLastDay INT, RCSStart DATETIME, Address1DVA VARCHAR(60), ServiceName VARCHAR(60),
    ServiceRacsNumber VARCHAR(20), LegCompanyCodePL VARCHAR(10), LegCompanyCodeBS VARCHAR(10), LegAccountCodeDR VARCHAR(30), LegAccountCodeCR VARCHAR(30),
    LegAccountCodeGST VARCHAR(30), ResidentialTypeId VARCHAR(10), PayBankAccountTransferSettingsID VARCHAR(10), DefaultDebtor VARCHAR(30), DefaultLiability VARCHAR(30),
    DefaultLiabilityCDC VARCHAR(30), BondsDebtor VARCHAR(30), BondsLiability VARCHAR(30), RACLumpSumDebtor VARCHAR(30), RACLumpSumLiability VARCHAR(30),
    OtherDebtor VARCHAR(30), OtherLiability VARCHAR(30));
CREATE TABLE care.ResLocation (ResLocationUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60), AccommodationCode VARCHAR(10), ResLimit INT, WardType VARCHAR(20), ResidentialTypeId VARCHAR(10), LocationType VARCHAR(10));
CREATE TABLE care.ResBillingRate (ResBillingRateUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60), ChargePartial INT, ChargeLeave INT, PeriodType INT, ResTransTypeCode VARCHAR(10), ReportDescription VARCHAR(60), LimitToAccommodationCode VARCHAR(10));
CREATE TABLE care.ResBillingRateHist (ResBillingRateHistUniq INTEGER PRIMARY KEY, ResBillingRateUniq VARCHAR(10), EffectDate DATETIME, Amount DECIMAL(18,2));
CREATE TABLE care.ResStandingJournal (ResStandingJournalUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60), ResTransTypeCode VARCHAR(10), AccountType INT, JournalSign INT);
CREATE TABLE care.ResStandJrnlRates (ResStandJrnlRatesUniq INTEGER PRIMARY KEY, ResStandingJournalUniq VARCHAR(10), Amount DECIMAL(18,2), RateDescription VARCHAR(60));
CREATE TABLE care.ResResidentStandJournal (ResResidentStandJournalUniq INTEGER PRIMARY KEY, PersonId VARCHAR(20), JournalCode VARCHAR(10), JournalRate DECIMAL(18,2), ManualAmount DECIMAL(18,2));
CREATE TABLE care.ResResident (ResResidentUniq INTEGER PRIMARY KEY, PersonUniq VARCHAR(10), Religion VARCHAR(10), Address1 VARCHAR(60), Address2 VARCHAR(60), Address3 VARCHAR(60),
    Suburb VARCHAR(60), PostCode VARCHAR(10), CareRecipientId VARCHAR(20), BillingType VARCHAR(10), AdmittedDate DATETIME, PensionNumber VARCHAR(20), MedicareNumber VARCHAR(20),
    LocationCode VARCHAR(10), PreEntryDate DATETIME, AccommodationChargeStartDate DATETIME, AccommodationChargeTransTypeCode VARCHAR(10), BillingPhoneContact VARCHAR(60),
    EnteralStartDate DATETIME, EnteralFeeding INT, ExtraServiceStartDate DATETIME, ExtraServiceCode VARCHAR(10), BankAccountName VARCHAR(60), BankAccountNumber VARCHAR(20),
    BSB VARCHAR(7), TransFromChange INT, TransToChange INT, TransFromBank INT, TransToBank INT, TransToCash INT, TransBetweenAccoms INT);
CREATE TABLE care.ResResidentAccomHist (ResResidentAccomHistUniq INTEGER PRIMARY KEY, PersonUniq VARCHAR(10), ResAccommodationUniq VARCHAR(10), EffectDate DATETIME, StayId INT, EndDate DATETIME,
    AccomCode VARCHAR(10), EntryType VARCHAR(10), POWFlag INT, RespiteFlag INT, GovtDept INT, ACATStatus INT, AssessedAssets DECIMAL(18,2), FinanciallyAssessed INT,
    PostMarch2008Entry INT, BillingEndDate DATETIME, DepartureDate DATETIME, DepartureReasonCode VARCHAR(10), AdmissionPeriod INT, BondRetentionStart DATETIME,
    DepositInterestStart DATETIME, AccomChargeEndDate DATETIME, MaximumInterest DECIMAL(18,2), AnnualMeansTestedOpeningBalance DECIMAL(18,2),
    LifetimeMeansTestedOpeningBalance DECIMAL(18,2), DepositTermDate DATETIME, NotificationDate DATETIME, StandardTerminationInterest DECIMAL(18,2),
    HigherTerminationInterestStart DATETIME, HigherTerminationInterest DECIMAL(18,2), DepositRefundDate DATETIME, AssessedIncome DECIMAL(18,2), OriginalEntryDate DATETIME,
    Description VARCHAR(60), TranslationDialectCode VARCHAR(10), ResServiceCode VARCHAR(20), ResBillingTypeCode VARCHAR(10), TaskDiscountRateCode VARCHAR(10),
    PalliativeOnEntry INT, NsafBeenSighted INT);
CREATE TABLE care.ResResidentAHRCS (ResResidentAHRCSUniq INTEGER PRIMARY KEY, ResResidentAccomHistUniq VARCHAR(10), HardshipClass INT, HardshipSupplement DECIMAL(18,2),
    AssetStatus INT, PensionStatus INT, BasicDailyFeeType INT, DailyFeeAmount DECIMAL(18,2), Classification VARCHAR(10), ACFIA INT, ACFIB INT, ACFIC INT,
    AccommodationChargeAmount DECIMAL(18,2), SubsidyCalculationMethod INT, AccommodationChargeEnd DATETIME, DementiaSupplement INT, VeteransSupplement INT,
    BdfSupplement INT, ReduceFeeByHardship INT, GrandparentedFeeRule INT, ResExtraServiceRateCode VARCHAR(10), IncreaseExtraServiceRate INT,
    CompensationReductionRate DECIMAL(18,2), ExcessSocialLeaveReductionRate DECIMAL(18,2), DepositAgreementType INT, ResLocationCode VARCHAR(10),
    DepositAmount DECIMAL(18,2), LumpSumAmount DECIMAL(18,2), DepositInterestRate DECIMAL(18,2), RetentionValue DECIMAL(18,2), RetentionCount INT,
    MinimumRetentions INT, InterestChargedTo INT, UnpaidFeeInterestRate DECIMAL(18,2), DapChargeToDeposit INT, DapAmountToCharge DECIMAL(18,2),
    DapChargeInterest INT, BdcfChargeToDeposit INT, BcdfAmountToCharge DECIMAL(18,2), BcdfChargeInterest INT, MeanTestedChargeToDeposit INT,
    MeanTestedAmountToCharge DECIMAL(18,2), MeanTestedChargeInterest INT, ExServChargeToDeposit INT, ExServAmountToCharge DECIMAL(18,2), ExServChargeInterest INT,
    CompChargeToDeposit INT, CompAmountToCharge DECIMAL(18,2), CompChargeInterest INT, ExSocialChargeToDeposit INT, ExSocialAmountToCharge DECIMAL(18,2),
    ExSocialChargeInterest INT, InterestCalcOption INT, InterestCap DECIMAL(18,2), AnAccClassification INT);
CREATE TABLE care.ResACFISubsidySettings (ResACFISubsidySettingsUniq INTEGER PRIMARY KEY, EffectDate DATETIME, MaximumInterest DECIMAL(18,2));
CREATE TABLE care.ResWorkfile (ResWorkfileUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60), TotalAmount DECIMAL(18,2));
CREATE TABLE care.ResWorkfileEntry (ResWorkfileEntryUniq INTEGER PRIMARY KEY, ResWorkfileCode VARCHAR(10), SequenceNum INT, PersonId VARCHAR(20), ResAccommodationCode VARCHAR(10),
    ResTranTypeCode VARCHAR(10), EffectDate DATETIME, Amount DECIMAL(18,2), Reference VARCHAR(30), Notes VARCHAR(100), AccountType VARCHAR(10));
INSERT INTO care.LookupName (TableName) SELECT DISTINCT column1 FROM (VALUES ('Person'), ('ResResident'), ('ResResidentAHEntOxy'), ('ResResidentAccomHist_All'), ('ResResidentAHRCS_All'), ('ResAccommodation'), ('ResBillingRate'), ('ResStandingJournal'));
INSERT INTO care.LookupColumn (LookupNameUniq, ColumnName) SELECT n.LookupNameUniq, c.column2 FROM care.LookupName n JOIN (VALUES ('Person', 'Gender'), ('ResResident', 'TransFromChange'),
    ('ResResidentAHEntOxy', 'EnteralOxygen'), ('ResResidentAccomHist_All', 'POWFlag'), ('ResResidentAHRCS_All', 'PensionStatus'), ('ResAccommodation', 'PeriodType'),
    ('ResBillingRate', 'ChargeLeave'), ('ResStandingJournal', 'JournalSign')) c ON c.column1 = n.TableName;
INSERT INTO care.LookupColumnValueChar (LookupColumnUniq, CharValue, Description, SortOrder) SELECT c.LookupColumnUniq, v.column3, v.column4, v.column5
    FROM care.LookupName n JOIN care.LookupColumn c ON c.LookupNameUniq = n.LookupNameUniq
    JOIN (VALUES ('Person', 'Gender', 'M', 'Male', 1), ('Person', 'Gender', 'F', 'Female', 2), ('Person', 'Gender', 'U', 'Unknown', 3)) v ON v.column1 = n.TableName AND v.column2 = c.ColumnName;
INSERT INTO care.LookupColumnValueInt (LookupColumnUniq, IntValue, Description, SortOrder) SELECT c.LookupColumnUniq, v.column3, v.column4, v.column5
    FROM care.LookupName n JOIN care.LookupColumn c ON c.LookupNameUniq = n.LookupNameUniq
    JOIN (VALUES ('ResResident', 'TransFromChange', 0, 'No', 1), ('ResResident', 'TransFromChange', 1, 'Yes', 2),
        ('ResResidentAHEntOxy', 'EnteralOxygen', 1, 'Enteral feeding', 1), ('ResResidentAHEntOxy', 'EnteralOxygen', 2, 'Oxygen', 2),
        ('ResResidentAccomHist_All', 'POWFlag', 0, 'No', 1), ('ResResidentAccomHist_All', 'POWFlag', 1, 'Yes', 2),
        ('ResResidentAHRCS_All', 'PensionStatus', 0, 'Non-pensioner', 1), ('ResResidentAHRCS_All', 'PensionStatus', 1, 'Pensioner', 2),
        ('ResAccommodation', 'PeriodType', 0, 'Daily', 1), ('ResAccommodation', 'PeriodType', 1, 'Weekly', 2), ('ResAccommodation', 'PeriodType', 2, 'Monthly', 3),
        ('ResBillingRate', 'ChargeLeave', 0, 'Away - no charge', 1), ('ResBillingRate', 'ChargeLeave', 1, 'Away - charge', 2),
        ('ResStandingJournal', 'JournalSign', 1, 'Debit', 1), ('ResStandingJournal', 'JournalSign', -1, 'Credit', 2)) v ON v.column1 = n.TableName AND v.column2 = c.ColumnName;
