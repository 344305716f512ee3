-- Seed of the care database stand-in: the schema and data the plug-in's start needs.
CREATE TABLE care.care_db_type (dbType INT);
INSERT INTO care.care_db_type VALUES (1);

CREATE TABLE care.version (version VARCHAR(20));
INSERT INTO care.version VALUES ('90804.046');

CREATE TABLE care.JalraNexVersion (Version VARCHAR(20));

CREATE TABLE care.Operator (OperatorUniq VARCHAR(10) PRIMARY KEY, OperatorId VARCHAR(30), Name VARCHAR(60));
INSERT INTO care.Operator VALUES ('1', 'admin', 'Administrator');

CREATE TABLE care.Logon (LogonUniq INTEGER PRIMARY KEY, OperatorUniq VARCHAR(10), MachineName VARCHAR(60), UserName VARCHAR(60), LogonTime DATETIME, LogoffTime DATETIME, ModuleId INT, AuthenticationType INT, Domain VARCHAR(60), ExePath VARCHAR(260), OperatingSystem VARCHAR(100));

CREATE TABLE care.ResResidentSPSetup (ResResidentSPSetupUniq INT PRIMARY KEY, TextField01Desc VARCHAR(50), TextField01Used BIT, DateField01Desc VARCHAR(50), DateField01Used BIT, NumbField01Desc VARCHAR(50), NumbField01Used BIT, TextField02Desc VARCHAR(50), TextField02Used BIT, DateField02Desc VARCHAR(50), DateField02Used BIT, NumbField02Desc VARCHAR(50), NumbField02Used BIT, TextField03Desc VARCHAR(50), TextField03Used BIT, DateField03Desc VARCHAR(50), DateField03Used BIT, NumbField03Desc VARCHAR(50), NumbField03Used BIT, TextField04Desc VARCHAR(50), TextField04Used BIT, DateField04Desc VARCHAR(50), DateField04Used BIT, NumbField04Desc VARCHAR(50), NumbField04Used BIT, TextField05Desc VARCHAR(50), TextField05Used BIT, DateField05Desc VARCHAR(50), DateField05Used BIT, NumbField05Desc VARCHAR(50), NumbField05Used BIT, TextField06Desc VARCHAR(50), TextField06Used BIT, DateField06Desc VARCHAR(50), DateField06Used BIT, NumbField06Desc VARCHAR(50), NumbField06Used BIT, TextField07Desc VARCHAR(50), TextField07Used BIT, DateField07Desc VARCHAR(50), DateField07Used BIT, NumbField07Desc VARCHAR(50), NumbField07Used BIT, TextField08Desc VARCHAR(50), TextField08Used BIT, DateField08Desc VARCHAR(50), DateField08Used BIT, NumbField08Desc VARCHAR(50), NumbField08Used BIT, TextField09Desc VARCHAR(50), TextField09Used BIT, DateField09Desc VARCHAR(50), DateField09Used BIT, NumbField09Desc VARCHAR(50), NumbField09Used BIT, TextField10Desc VARCHAR(50), TextField10Used BIT, DateField10Desc VARCHAR(50), DateField10Used BIT, NumbField10Desc VARCHAR(50), NumbField10Used BIT, TextField11Desc VARCHAR(50), TextField11Used BIT, DateField11Desc VARCHAR(50), DateField11Used BIT, NumbField11Desc VARCHAR(50), NumbField11Used BIT, TextField12Desc VARCHAR(50), TextField12Used BIT, DateField12Desc VARCHAR(50), DateField12Used BIT, NumbField12Desc VARCHAR(50), NumbField12Used BIT, TextField13Desc VARCHAR(50), TextField13Used BIT, DateField13Desc VARCHAR(50), DateField13Used BIT, NumbField13Desc VARCHAR(50), NumbField13Used BIT, TextField14Desc VARCHAR(50), TextField14Used BIT, DateField14Desc VARCHAR(50), DateField14Used BIT, NumbField14Desc VARCHAR(50), NumbField14Used BIT, TextField15Desc VARCHAR(50), TextField15Used BIT, DateField15Desc VARCHAR(50), DateField15Used BIT, NumbField15Desc VARCHAR(50), NumbField15Used BIT, TextField16Desc VARCHAR(50), TextField16Used BIT, DateField16Desc VARCHAR(50), DateField16Used BIT, NumbField16Desc VARCHAR(50), NumbField16Used BIT, TextField17Desc VARCHAR(50), TextField17Used BIT, DateField17Desc VARCHAR(50), DateField17Used BIT, NumbField17Desc VARCHAR(50), NumbField17Used BIT, TextField18Desc VARCHAR(50), TextField18Used BIT, DateField18Desc VARCHAR(50), DateField18Used BIT, NumbField18Desc VARCHAR(50), NumbField18Used BIT, TextField19Desc VARCHAR(50), TextField19Used BIT, DateField19Desc VARCHAR(50), DateField19Used BIT, NumbField19Desc VARCHAR(50), NumbField19Used BIT, TextField20Desc VARCHAR(50), TextField20Used BIT, DateField20Desc VARCHAR(50), DateField20Used BIT, NumbField20Desc VARCHAR(50), NumbField20Used BIT);
INSERT INTO care.ResResidentSPSetup (ResResidentSPSetupUniq, TextField01Desc, TextField01Used) VALUES (1, 'Preferred name', 1);

CREATE TABLE care.PaySPSetup (PaySPSetupUniq INT PRIMARY KEY, Field01Desc VARCHAR(50), Field01Used BIT, Field01Type SMALLINT, Field02Desc VARCHAR(50), Field02Used BIT, Field02Type SMALLINT, Field03Desc VARCHAR(50), Field03Used BIT, Field03Type SMALLINT, Field04Desc VARCHAR(50), Field04Used BIT, Field04Type SMALLINT, Field05Desc VARCHAR(50), Field05Used BIT, Field05Type SMALLINT, Field06Desc VARCHAR(50), Field06Used BIT, Field06Type SMALLINT, Field07Desc VARCHAR(50), Field07Used BIT, Field07Type SMALLINT, Field08Desc VARCHAR(50), Field08Used BIT, Field08Type SMALLINT, Field09Desc VARCHAR(50), Field09Used BIT, Field09Type SMALLINT, Field10Desc VARCHAR(50), Field10Used BIT, Field10Type SMALLINT, Field11Desc VARCHAR(50), Field11Used BIT, Field11Type SMALLINT, Field12Desc VARCHAR(50), Field12Used BIT, Field12Type SMALLINT, Field13Desc VARCHAR(50), Field13Used BIT, Field13Type SMALLINT, Field14Desc VARCHAR(50), Field14Used BIT, Field14Type SMALLINT, Field15Desc VARCHAR(50), Field15Used BIT, Field15Type SMALLINT, Field16Desc VARCHAR(50), Field16Used BIT, Field16Type SMALLINT, Field17Desc VARCHAR(50), Field17Used BIT, Field17Type SMALLINT, Field18Desc VARCHAR(50), Field18Used BIT, Field18Type SMALLINT, Field19Desc VARCHAR(50), Field19Used BIT, Field19Type SMALLINT, Field20Desc VARCHAR(50), Field20Used BIT, Field20Type SMALLINT);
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
CREATE TABLE care.HrmPosition (HrmPositionUniq INTEGER PRIMARY KEY, PositionNr VARCHAR(10), Description VARCHAR(60), NrIncumbents INT, Review DATETIME, EffectFrom DATETIME, EffectTo DATETIME, FullPart INT, PermCasual INT, Notes VARCHAR(200), PositionLevelDescCode VARCHAR(10), PositionGroupDescCode VARCHAR(10), StreamDescCode VARCHAR(10), PositionStatusDescCode VARCHAR(10), AscoDescCode VARCHAR(10), PositionReportsToCode VARCHAR(10), AssessProfileCode VARCHAR(10));
CREATE TABLE care.HrmPositionLevelDesc (HrmPositionLevelDescUniq INTEGER PRIMARY KEY, PositionLevelDescId VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.HrmPositionGroupDesc (HrmPositionGroupDescUniq INTEGER PRIMARY KEY, PositionGroupDescId VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.HrmStreamDesc (HrmStreamDescUniq INTEGER PRIMARY KEY, StreamDescId VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.HrmPositionStatusDesc (HrmPositionStatusDescUniq INTEGER PRIMARY KEY, PositionStatusDescId VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.HrmAscoDesc (HrmAscoDescUniq INTEGER PRIMARY KEY, ASCODescId VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.HrmAssessProfile (HrmAssessProfileUniq INTEGER PRIMARY KEY, AssessProfileId VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.HrmPersonPositionLink (HrmPersonPositionLinkUniq INTEGER PRIMARY KEY, PersonId VARCHAR(20), PositionCode VARCHAR(10), DateCommence DATETIME, DateEnd DATETIME);
CREATE TABLE care.HrmCompetency (HrmCompetencyUniq INTEGER PRIMARY KEY, CompetencyId VARCHAR(10), Description VARCHAR(60), LifeInMonths INT, MinElem INT, Notes VARCHAR(200));
CREATE TABLE care.HrmPersonCompLink (HrmPersonCompLinkUniq INTEGER PRIMARY KEY, PersonId VARCHAR(20), CompetencyCode VARCHAR(10), EffectDate DATETIME, ExpiryDate DATETIME);
CREATE TABLE care.HrmQualification (HrmQualificationUniq INTEGER PRIMARY KEY, QualificationId VARCHAR(10), Description VARCHAR(60), LifeInMonths INT, MinComp INT, Notes VARCHAR(200));
CREATE TABLE care.HrmPersonQualLink (HrmPersonQualLinkUniq INTEGER PRIMARY KEY, PersonId VARCHAR(20), QualificationCode VARCHAR(10), EffectDate DATETIME, ExpiryDate DATETIME);
CREATE TABLE care.CshTransactionType (CshTransactionTypeUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60), ReceiptDescription VARCHAR(60), TransactionType INT, BankAccountCode VARCHAR(10), LegAccountCode VARCHAR(30), DissectionCode VARCHAR(10), ResTransTypeCode VARCHAR(10), ResidentAccountType INT, PrintReceipt INT, GSTCategoryCode VARCHAR(10), LegAccountCodeGST VARCHAR(30));

-- Ast, Bnd, Common and Crd: tables of the asset, bond, person, operator and security group, code
-- update, supplier and dissection writebacks.
CREATE TABLE care.AstCategory (AstCategoryUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.AstGroupDesc (AstGroupDescUniq INTEGER PRIMARY KEY, GroupDescId VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.AstAsset (AstAssetUniq INTEGER PRIMARY KEY, AssetId VARCHAR(20), Description VARCHAR(60), AstTypeCode VARCHAR(10), AstCategoryCode VARCHAR(10), OrderDate DATETIME, PurchaseDate DATETIME, PurchaseAmount DECIMAL(18,2), Subsidy DECIMAL(18,2), DisposalDate DATETIME, DisposalAmount DECIMAL(18,2), ReplacementCost DECIMAL(18,2), LastDepreciationDate DATETIME, LastDepreciationAmount DECIMAL(18,2), CurrentValue DECIMAL(18,2), RevalueDate DATETIME, RevalueAmount DECIMAL(18,2), ExpiryDate DATETIME, BaseRate DECIMAL(18,2), ActualRate DECIMAL(18,2), LabelQuantity INT, AstGroupDescCode VARCHAR(10), LocationCode VARCHAR(10), OrganisationCode VARCHAR(10), LocationText VARCHAR(60), Method VARCHAR(1), RateType VARCHAR(1), TotalYears DECIMAL(18,2), FlagManualRate INT, BarCode VARCHAR(30), SerialNumber VARCHAR(30), Model VARCHAR(30), Notes VARCHAR(255), MaintenanceHistory VARCHAR(255), AccountCodeOrigCost VARCHAR(30), AccountCodeAcqClear VARCHAR(30), AccountCodeDepr VARCHAR(30), AccountCodeDispDeb VARCHAR(30), AccountCodeDispCrd VARCHAR(30), AccountCodeDispClear VARCHAR(30), AccountCodeSubsProv VARCHAR(30), AccountCodeDeprExp VARCHAR(30), AccountCodeGainDisp VARCHAR(30), AccountCodeLossDisp VARCHAR(30), AccountCodeSubs VARCHAR(30), CrdDissCodeDeprExp VARCHAR(10), CrdDissCodeGainDisp VARCHAR(10), CrdDissCodeLossDisp VARCHAR(10), CrdDissCodeSubs VARCHAR(10), AccountCodeRevaluationReserve VARCHAR(30), AccountCodeRevaluationLoss VARCHAR(30), ParentAssetCode VARCHAR(20));

CREATE TABLE care.BndAccomAgreement (BndAccomAgreementUniq INTEGER PRIMARY KEY, PersonUniq VARCHAR(10), AgreementDate DATETIME, AccommodationCode VARCHAR(10), LocationCode VARCHAR(10), HasHardship INT, ArrivalDate DATETIME, EffectiveDate DATETIME, Assets DECIMAL(18,2), Interest DECIMAL(18,2), TerminationDate DATETIME, PrevAgreementDate DATETIME);
CREATE TABLE care.BndBondAgreement (BndBondAgreementUniq INTEGER PRIMARY KEY, BndAccomAgreementUniq VARCHAR(10), TransferPeriod INT, PrevPeriod INT, BondValue DECIMAL(18,2), BondType INT, LumpSumAmount DECIMAL(18,2), LumpSumEquivalent DECIMAL(18,2), AnnualRetention DECIMAL(18,2), TransferAnnualRetention DECIMAL(18,2), PaymentAnnualRetention DECIMAL(18,2), PeriodicPaymentInterval INT, PeriodicTransferRetentions DECIMAL(18,2), PeriodicPayRetentionsDuring DECIMAL(18,2), PeriodicPayRetentionsAfter DECIMAL(18,2), PostInterestFlag INT, PeriodOfGraceLumpSumPayment INT, PeriodOfGracePeriodicPayment INT, MinMonths INT, ResBillAccommodationCode VARCHAR(10), PayDue INT, NotificationDate DATETIME, RefundedAmount DECIMAL(18,2), RefundType INT, RefundDate DATETIME, RefundDateLimit DATETIME);
CREATE TABLE care.BndLumpSumPayment (BndLumpSumPaymentUniq INTEGER PRIMARY KEY, PersonId VARCHAR(20), AgreementDate DATETIME, PaymentMethod INT, PaymentDate DATETIME, Description VARCHAR(60), Amount DECIMAL(18,2), CreditCardTransaction INT, CardNumber VARCHAR(20), CardExpiry DATETIME, CardName VARCHAR(60), ChequeNumber VARCHAR(20), ChequeDrawer VARCHAR(60), ChequeDate DATETIME, ChequeBankName VARCHAR(60), ChequeBSBBranch VARCHAR(60));
CREATE TABLE care.BndLumpSumPaySchedule (BndLumpSumPayScheduleUniq INTEGER PRIMARY KEY, PersonId VARCHAR(20), AgreementDate DATETIME, Amount DECIMAL(18,2), DueDate DATETIME);
CREATE TABLE care.BndLedger (BndLedgerUniq INTEGER PRIMARY KEY, PersonId VARCHAR(20), AgreementDate DATETIME, TransactionType INT, Amount DECIMAL(18,2), AppliedDate DATETIME, Description VARCHAR(60));

CREATE TABLE care.MaritalType (MaritalTypeUniq INTEGER PRIMARY KEY, MaritalTypeId VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.AddressType (AddressTypeUniq INTEGER PRIMARY KEY, AddressTypeId VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.StateType (StateTypeUniq INTEGER PRIMARY KEY, StateTypeId VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.Person (PersonUniq INTEGER PRIMARY KEY, PersonId VARCHAR(20), FirstName VARCHAR(40), MiddleName VARCHAR(40), Surname VARCHAR(40), PrefName VARCHAR(40), Gender VARCHAR(1), Title VARCHAR(10), DoB DATETIME, MaritalType VARCHAR(10), HomePhone VARCHAR(20), WorkPhone VARCHAR(20), MobilePhone VARCHAR(20), Email VARCHAR(60), BillingAddressType VARCHAR(10));
CREATE TABLE care.PersonAddress (PersonAddressUniq INTEGER PRIMARY KEY, PersonId VARCHAR(20), AddressTypeCode VARCHAR(10), Address1 VARCHAR(60), Address2 VARCHAR(60), Address3 VARCHAR(60), SuburbCode VARCHAR(40), PostCode VARCHAR(10), PhoneNumber VARCHAR(20), PhoneNumber2 VARCHAR(20), PhoneNumber3 VARCHAR(20));
CREATE TABLE care.PersonContact (PersonContactUniq INTEGER PRIMARY KEY, PersonId VARCHAR(20), Title VARCHAR(10), Firstname VARCHAR(40), Surname VARCHAR(40), HomePhone VARCHAR(20), WorkPhone VARCHAR(20), MobilePhone VARCHAR(20), FaxNumber VARCHAR(20), OtherPhone VARCHAR(20), Email VARCHAR(60));
CREATE TABLE care.RelationshipType (RelationshipTypeUniq INTEGER PRIMARY KEY, RelationshipTypeId VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.PersonRelationship (PersonRelationshipUniq INTEGER PRIMARY KEY, PersonId VARCHAR(20), RelationPersonId VARCHAR(20), RelationshipTypeId VARCHAR(10), NextOfKin INT, Description VARCHAR(60));
CREATE TABLE care.PersonRelationshipExtended (PersonRelationshipExtendedUniq INTEGER PRIMARY KEY, PersonId VARCHAR(20), RelationshipTypeId VARCHAR(10), NextOfKin INT, Description VARCHAR(60), FirstName VARCHAR(40), Surname VARCHAR(40), HomePhone VARCHAR(20), MobilePhone VARCHAR(20), WorkPhone VARCHAR(20), Email VARCHAR(60), AddressTypeCode VARCHAR(10), Address1 VARCHAR(60), Address2 VARCHAR(60), Address3 VARCHAR(60), Suburb VARCHAR(40), PostCode VARCHAR(10));
CREATE TABLE care.PersonPoliceCheck (PersonPoliceCheckUniq INTEGER PRIMARY KEY, PersonId VARCHAR(20), PoliceCheckAuthority INT, PoliceCheckCompleted INT, DueDate DATETIME, ReferenceNumber VARCHAR(30), DateIssued DATETIME, DateRenewalDue DATETIME, ConvictionsRecorded INT, ClearanceLevel INT, DateInvestigationCompleted DATETIME, Notes VARCHAR(255));
CREATE TABLE care.Suburb (SuburbUniq INTEGER PRIMARY KEY, Suburb VARCHAR(40), State VARCHAR(10), PostCode VARCHAR(10), City VARCHAR(40), Comments VARCHAR(255), DeliveryOffice VARCHAR(40), Type VARCHAR(1), PostCodeBook VARCHAR(1), ParcelZone VARCHAR(10), PreSortIndicator VARCHAR(10));

CREATE TABLE care.LocationType (LocationTypeUniq INTEGER PRIMARY KEY, LocationTypeId VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.Location (LocationUniq INTEGER PRIMARY KEY, LocationId VARCHAR(10), Description VARCHAR(60), LocationType VARCHAR(10), ParentLocationCode VARCHAR(10));
CREATE TABLE care.CSMSSiteCode (CSMSSiteCodeUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60));
ALTER TABLE care.Operator ADD COLUMN WindowUserId VARCHAR(60);
ALTER TABLE care.Operator ADD COLUMN LogonPermission INT;
ALTER TABLE care.Operator ADD COLUMN SecurityGroupCode VARCHAR(10);
ALTER TABLE care.Operator ADD COLUMN SiteCode VARCHAR(10);
ALTER TABLE care.Operator ADD COLUMN FirstName VARCHAR(40);
ALTER TABLE care.Operator ADD COLUMN MiddleName VARCHAR(40);
ALTER TABLE care.Operator ADD COLUMN Surname VARCHAR(40);
ALTER TABLE care.Operator ADD COLUMN Title VARCHAR(10);
ALTER TABLE care.Operator ADD COLUMN Email VARCHAR(60);
CREATE TABLE care.SecurityGroup (SecurityGroupUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60), WindowsGroup VARCHAR(60));
CREATE TABLE care.SecurityGroupOperator (SecurityGroupOperatorUniq INTEGER PRIMARY KEY, SecurityGroupUniq VARCHAR(10), OperatorUniq VARCHAR(10));
CREATE TABLE care.SecurityGroupPur (SecurityGroupPurUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60), WindowsGroup VARCHAR(60), ParentSecurityGroup VARCHAR(10), CanCreate BIT, CanAuthorise BIT, CanPrint BIT, BudgetByPurchaseOrder DECIMAL(18,2), BudgetBySupplierByMonth DECIMAL(18,2), BudgetByMonth DECIMAL(18,2));
CREATE TABLE care.SecurityGroupPurLink (SecurityGroupPurLinkUniq INTEGER PRIMARY KEY, SecurityGroupCode VARCHAR(10), ParentSecurityGroupCode VARCHAR(10));
CREATE TABLE care.SecurityGroupPurLocation (SecurityGroupPurLocationUniq INTEGER PRIMARY KEY, SecurityGroupUniq VARCHAR(10), PurLocationUniq VARCHAR(10));
CREATE TABLE care.SecurityGroupPurCrdSupplier (SecurityGroupPurCrdSupplierUniq INTEGER PRIMARY KEY, SecurityGroupUniq VARCHAR(10), OrganisationUniq VARCHAR(10));
CREATE TABLE care.SecurityGroupPurCrdDissection (SecurityGroupPurCrdDissectionUniq INTEGER PRIMARY KEY, SecurityGroupUniq VARCHAR(10), CrdDissectionUniq VARCHAR(10));
CREATE TABLE care.SecurityGroupPurLegAccount (SecurityGroupPurLegAccountUniq INTEGER PRIMARY KEY, SecurityGroupUniq VARCHAR(10), LegAccountUniq VARCHAR(10));
-- The server's catalogue (sys.SysTable, sys.SysColumn), read by the code update's checks.
CREATE VIEW care.SysTable AS SELECT rowid AS table_id, name AS table_name FROM sqlite_master WHERE type = 'table';
CREATE VIEW care.SysColumn AS SELECT t.table_id, c.name AS column_name, CAST(substr(c.type, instr(c.type, '(') + 1) AS INT) AS width
    FROM SysTable t, pragma_table_info(t.table_name) c;

CREATE TABLE care.Organisation (OrganisationUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60), StreetAddress1 VARCHAR(60), StreetAddress2 VARCHAR(60), StreetAddress3 VARCHAR(60), StreetAddressSuburb VARCHAR(40), StreetAddressPostCode VARCHAR(10), PostalAddress1 VARCHAR(60), PostalAddress2 VARCHAR(60), PostalAddress3 VARCHAR(60), PostalAddressSuburb VARCHAR(40), PostalAddressPostCode VARCHAR(10), ContactName VARCHAR(60), PhoneNumber VARCHAR(20), FaxNumber VARCHAR(20), MobileNumber VARCHAR(20), Email VARCHAR(60));
CREATE TABLE care.CrdSupplier (CrdSupplierUniq INTEGER PRIMARY KEY, OrganisationUniq VARCHAR(10), DummySupplier INT, TermsOrigin INT, TermsPeriod INT, DefaultAnalysis VARCHAR(10), GSTCategory VARCHAR(10), ABN VARCHAR(20), PayType INT, BSB VARCHAR(7), DDTAccountNumber VARCHAR(20), DDTAccountName VARCHAR(60), DDTType INT, Reference VARCHAR(20), CheckInvoice INT, AdviceType INT);
CREATE TABLE care.CrdAnalysis (CrdAnalysisUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60), SkipDissection INT, ExpenseDissection VARCHAR(10), ExpenseAccount VARCHAR(30), GSTClearingAccount VARCHAR(30), NormalSuspenseAccount VARCHAR(30), WithheldSuspsenceAccount VARCHAR(30), BankAccount VARCHAR(30), AlternativeSuspenseAccount VARCHAR(30));
CREATE TABLE care.CrdDissection (CrdDissectionUniq VARCHAR(10) PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.CrdDissectEntry (CrdDissectEntryUniq VARCHAR(10) PRIMARY KEY, CrdDissectionUniq VARCHAR(10), LegCompanyUniq VARCHAR(10), LegAccountUniq VARCHAR(10), Percentage DECIMAL(18,2));
CREATE TABLE care.CrdStandJournal (CrdStandJournalUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60), OrganisationCode VARCHAR(10), SupplierReference VARCHAR(30), TotalAmount DECIMAL(18,2), PurchaseOrder VARCHAR(20), TimesToApply INT, PeriodType INT, StartDate DATETIME, ABN VARCHAR(20), Paid INT, IsRCTI INT);
CREATE TABLE care.CrdStandJournalEntry (CrdStandJournalEntryUniq INTEGER PRIMARY KEY, CrdStandJournalUniq VARCHAR(10), CrdDissectionCode VARCHAR(10), CrdAnalysisCode VARCHAR(10), LegAccountCode VARCHAR(30), TaxGSTCategoryCode VARCHAR(10), Notes VARCHAR(255), Amount DECIMAL(18,2), Status INT);

-- Tables of other areas that these writebacks' checks read.
CREATE TABLE care.AstTypeDesc (AstTypeDescUniq INTEGER PRIMARY KEY, TypeDescId VARCHAR(10), Description VARCHAR(60), AccOriginalCost VARCHAR(30), AccAcquistionClearing VARCHAR(30), AccDepreciation VARCHAR(30), AccDisposalDebit VARCHAR(30), AccDisposalCredit VARCHAR(30), AccDisposalClearing VARCHAR(30), AccSubsidyProvision VARCHAR(30), AccDepreciationExpense VARCHAR(30), AccGainOnDisposal VARCHAR(30), AccLossOnDisposal VARCHAR(30), AccSubsidy VARCHAR(30), CrdDissectionUniqDeprExp VARCHAR(10), CrdDissectionUniqGainDisp VARCHAR(10), CrdDissectionUniqLossDisp VARCHAR(10), CrdDissectionUniqSubs VARCHAR(10), AccRevaluationReserve VARCHAR(30), AccRevaluationLoss VARCHAR(30));
CREATE TABLE care.LegCompany (LegCompanyUniq INTEGER PRIMARY KEY, FullCompanyCode VARCHAR(30), Description VARCHAR(60), CompanyLevel INT, ParentCompanyPart VARCHAR(20), CompanyCode VARCHAR(20), LegAccountUniqGSTSS VARCHAR(10), LegAccountUniqGSTAcq VARCHAR(10), TaxABNDetailsUniq VARCHAR(10), BudgetFlag BIT, Selection VARCHAR(10), TaxGSTCategoryUniq VARCHAR(10));
CREATE TABLE care.LegAccount (LegAccountUniq INTEGER PRIMARY KEY, FullAccountCode VARCHAR(30), AccountType INT, BankAccountType INT, LegCompanyUniq VARCHAR(10), LegAccountCodeUniq VARCHAR(10));
CREATE TABLE care.TaxGSTCategory (TaxGSTCategoryUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.ResAccommodation (ResAccommodationUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60), ResTransTypeCode VARCHAR(10), IncludeFirstDay VARCHAR(1), IncludeLastDay INT, PeriodStart DATETIME, PeriodEnd DATETIME, WardType VARCHAR(20), PayBankBSB VARCHAR(7), DDTAcctNumber VARCHAR(20), DDTAcctName VARCHAR(60), PeriodType INT, RCSIncludeFirstDay INT, RCSIncludeLastDay INT, RCSStart DATETIME, Address1DVA VARCHAR(60), ServiceName VARCHAR(60), ServiceRacsNumber VARCHAR(20), LegCompanyCodePL VARCHAR(10), LegCompanyCodeBS VARCHAR(10), LegAccountCodeDR VARCHAR(30), LegAccountCodeCR VARCHAR(30), LegAccountCodeGST VARCHAR(30), ResidentialTypeId VARCHAR(10), PayBankAccountTransferSettingsID VARCHAR(10), DefaultDebtor VARCHAR(30), DefaultLiability VARCHAR(30), DefaultLiabilityCDC VARCHAR(30), BondsDebtor VARCHAR(30), BondsLiability VARCHAR(30), RACLumpSumDebtor VARCHAR(30), RACLumpSumLiability VARCHAR(30), OtherDebtor VARCHAR(30), OtherLiability VARCHAR(30));
CREATE TABLE care.ResLocation (ResLocationUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60), ResAccommodationUniq VARCHAR(10), AccommodationCode VARCHAR(10), ResLimit INT, WardType VARCHAR(20), ResidentialTypeId VARCHAR(10), LocationType VARCHAR(10));
CREATE TABLE care.ResResident (ResResidentUniq INTEGER PRIMARY KEY, PersonUniq VARCHAR(10), Religion VARCHAR(10), Address1 VARCHAR(60), Address2 VARCHAR(60), Address3 VARCHAR(60), Suburb VARCHAR(60), PostCode VARCHAR(10), CareRecipientId VARCHAR(20), BillingType VARCHAR(10), AdmittedDate DATETIME, PensionNumber VARCHAR(20), MedicareNumber VARCHAR(20), LocationCode VARCHAR(10), PreEntryDate DATETIME, AccommodationChargeStartDate DATETIME, AccommodationChargeTransTypeCode VARCHAR(10), BillingPhoneContact VARCHAR(60), EnteralStartDate DATETIME, EnteralFeeding INT, ExtraServiceStartDate DATETIME, ExtraServiceCode VARCHAR(10), BankAccountName VARCHAR(60), BankAccountNumber VARCHAR(20), BSB VARCHAR(7), TransFromChange INT, TransToChange INT, TransFromBank INT, TransToBank INT, TransToCash INT, TransBetweenAccoms INT);
-- Pay and PayCurrentPay writebacks (folders Pay and PayCurrentPay).
CREATE TABLE care.PayPeriodSchedule (PayPeriodScheduleUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.PayTaxTable (PayTaxTableUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.PayEmploymentType (PayEmploymentTypeUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.PayTerminationReason (PayTerminationReasonUniq INTEGER PRIMARY KEY, Description VARCHAR(60), AtoCessationCode VARCHAR(1));
CREATE TABLE care.PayEmployee (PayEmployeeUniq INTEGER PRIMARY KEY, PersonUniq VARCHAR(10), PayPeriodScheduleUniq VARCHAR(10), TaxCode VARCHAR(10), PeriodScheduleCode VARCHAR(10), StartDate DATETIME, TerminationDate DATETIME, ZoneRebate1 DECIMAL(18,2), ZoneRebate2 DECIMAL(18,2), DependantsRebate INT, TaxFileNumber VARCHAR(11), TerminationReason VARCHAR(60), RoundingFlag INT, ManualTax DECIMAL(18,2), RegisteredDate DATETIME, ULR VARCHAR(20), EmpYear INT, EmploymentGroupCode VARCHAR(10), RegisteredNr VARCHAR(20), Report1FB DECIMAL(18,2), Report1FBType INT, Report1FBSuper INT, Report1FBGross INT, Report1FBUnits INT, Report1FBIgnore INT, Report2FB DECIMAL(18,2), Report2FBType INT, Report2FBSuper INT, Report2FBGross INT, Report2FBUnits INT, Report2FBIgnore INT, Exclude1FB DECIMAL(18,2), Exclude1FBType INT, Exclude1FBSuper INT, Exclude1FBGross INT, Exclude1FBUnits INT, Exclude1FBIgnore INT, Exclude2FB DECIMAL(18,2), Exclude2FBType INT, Exclude2FBSuper INT, Exclude2FBGross INT, Exclude2FBUnits INT, Exclude2FBIgnore INT, ModuleFB DECIMAL(18,2), ModuleFBType INT, ModuleFBSuper INT, ModuleFBGross INT, ModuleFBUnits INT, ModuleFBIgnore INT, StdPay INT, HrmPositionCode VARCHAR(10), IgnoreFlag INT, FBMaxAccrue DECIMAL(18,2), RemitFB DECIMAL(18,2), RemitFBType INT, RemitFBUnits INT, SGCRate DECIMAL(18,2), BasisOfEmployment INT, ResidencyStatus INT, TaxFreeThresholdClaimed INT, STSL INT, IncreaseToCoverMedicare INT, MedicareLevyExemption INT, Spouse INT, BelowIncThreshold INT, NoOfKids INT, SeniorCategory INT, IncomeStreamType VARCHAR(3), TaxTreatmentCode VARCHAR(6), CessationCode VARCHAR(1), ContractorABN VARCHAR(11), CountryCode VARCHAR(10));
CREATE TABLE care.PayAward (PayAwardUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60), Percentage DECIMAL(18,2));
CREATE TABLE care.PayClassification (PayClassificationUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60), AwardCode VARCHAR(10), PayitemBase VARCHAR(10), PayitemCasualBase VARCHAR(10), CasualSuperLoading DECIMAL(18,2), MaxExperienceLevel INT, ExpHoursPerLevelFulltime DECIMAL(18,2), ExpHoursPerLevelParttime DECIMAL(18,2), ExpHoursPerLevelCasual DECIMAL(18,2), ExpHoursPerLevelContract DECIMAL(18,2), MaxLeaveInterval INT, MaxExperienceInterval INT, TermPercentageFulltime DECIMAL(18,2), TermPercentageParttime DECIMAL(18,2), TermPercentageCasual DECIMAL(18,2), TermPercentageContract DECIMAL(18,2), CostingRuleFlag INT, SelectorFlag INT, SplitShiftMin DECIMAL(18,2), SplitShiftMax DECIMAL(18,2), InChargeMin DECIMAL(18,2), InChargeMax DECIMAL(18,2));
CREATE TABLE care.PayEmployeeClass (PayEmployeeClassUniq INTEGER PRIMARY KEY, PersonUniq VARCHAR(10), PayClassificationUniq VARCHAR(10), StartDate DATETIME, EndDate DATETIME, Sequence INT, CostCentreCode VARCHAR(10), PaySplitCode VARCHAR(10), LocationCode VARCHAR(10), ClassificationLveAcc VARCHAR(10), LeaveAccrualFlag INT, EmpTypeFlag INT, HoursPerWeek DECIMAL(18,2), DaysPerWeek INT, CasualTerm INT, ExpTypeFlag INT, ExpDate DATETIME, ExpLevel INT, ExpHoursOpen DECIMAL(18,2), ExpHoursHere DECIMAL(18,2), ExpHoursExtnl DECIMAL(18,2), CurrYrLoad DECIMAL(18,2), CurrYrBase DECIMAL(18,2), CurrPayLoad DECIMAL(18,2), CurrPayBase DECIMAL(18,2), TermBasisDollars DECIMAL(18,2), WorksOnPublicHoliday INT, HoursPerPeriod DECIMAL(18,2), HoursPerPeriodType INT);
CREATE TABLE care.PayEmployeeClassExpLoad (PayEmployeeClassExpLoadUniq INTEGER PRIMARY KEY, PersonId VARCHAR(20), ClassificationCode VARCHAR(10), ExpTypeFlag INT, ExpDate DATETIME, ExpLevel INT, ExpHoursOpen DECIMAL(18,2), ExpHoursHere DECIMAL(18,2), ExpHoursExtnl DECIMAL(18,2), CurrYrLoad DECIMAL(18,2), CurrYrBase DECIMAL(18,2), CurrPayLoad DECIMAL(18,2), CurrPayBase DECIMAL(18,2), TermBasisDollars DECIMAL(18,2));
CREATE TABLE care.PayLeaveType (PayLeaveTypeUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.PayLeaveDefinition (PayLeaveDefinitionUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60), PayLeaveTypeUniq VARCHAR(10));
CREATE TABLE care.PayGroupitem (PayGroupitemUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.PayClassificationLeave (PayClassificationLeaveUniq INTEGER PRIMARY KEY, PayClassificationUniq VARCHAR(10), PayLeaveDefinitionUniq VARCHAR(10), PayGroupitemUniq VARCHAR(10), FulltimeFlag INT, ParttimeFlag INT, CasualFlag INT, ContractFlag INT);
CREATE TABLE care.PayCostCentre (PayCostCentreUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60), PayCostCentreGroupCode VARCHAR(10), CrdAnalysisCodeAward VARCHAR(10), CrdAnalysisCodeEmployer VARCHAR(10), CrdAnalysisCodeFB VARCHAR(10), CrdAnalysisCodeGross VARCHAR(10), CrdAnalysisCodeSGC VARCHAR(10), LegAccountCodeHeld VARCHAR(30), LegAccountCodeLiab VARCHAR(30), LegCompanyCodeBS VARCHAR(30), LegCompanyCodePL VARCHAR(30), OrganisationCode VARCHAR(10), OrganisationCodeFB VARCHAR(10), OrganisationCodeNetPay VARCHAR(10), OrganisationCodeTax VARCHAR(10), PayBankAccountCode VARCHAR(10), PayBankAccountCodeFB VARCHAR(10), External VARCHAR(30), LegAccountCode01 VARCHAR(30), LegAccountCode02 VARCHAR(30), LegAccountCode03 VARCHAR(30), LegAccountCode04 VARCHAR(30), LegAccountCode05 VARCHAR(30), LegAccountCode06 VARCHAR(30), LegAccountCode07 VARCHAR(30), LegAccountCode08 VARCHAR(30), LegAccountCode09 VARCHAR(30), LegAccountCode10 VARCHAR(30), LegAccountCode11 VARCHAR(30), LegAccountCode12 VARCHAR(30), LegAccountCode13 VARCHAR(30), LegAccountCode14 VARCHAR(30), LegAccountCode15 VARCHAR(30), LegAccountCode16 VARCHAR(30), LegAccountCode17 VARCHAR(30), LegAccountCode18 VARCHAR(30), LegAccountCode19 VARCHAR(30), LegAccountCode20 VARCHAR(30), LegAccountCode21 VARCHAR(30), LegAccountCode22 VARCHAR(30), LegAccountCode23 VARCHAR(30), LegAccountCode24 VARCHAR(30), LegAccountCode25 VARCHAR(30), LegAccountCode26 VARCHAR(30), LegAccountCode27 VARCHAR(30), LegAccountCode28 VARCHAR(30), LegAccountCode29 VARCHAR(30), LegAccountCode30 VARCHAR(30), LegAccountCode31 VARCHAR(30), LegAccountCode32 VARCHAR(30));
CREATE TABLE care.PaySplit (PaySplitUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.PaySplitData (PaySplitDataUniq INTEGER PRIMARY KEY, PaySplitUniq VARCHAR(10), PayCostCentreUniq VARCHAR(10), Percentage DECIMAL(18,2));
CREATE TABLE care.PayPayItem (PayPayItemUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.PayCurrentHeader (PayCurrentHeaderUniq INTEGER PRIMARY KEY, PersonId VARCHAR(20), RealTotal DECIMAL(18,2));
CREATE TABLE care.PayCurrentPayitem (PayCurrentPayitemUniq INTEGER PRIMARY KEY, PersonId VARCHAR(20), ClassificationCode VARCHAR(10), CostCentreCode VARCHAR(10), PayitemCode VARCHAR(10), Units DECIMAL(18,2), Rate DECIMAL(18,2), Loading DECIMAL(18,2), PeriodScheduleCode VARCHAR(10), PaySplitCode VARCHAR(10));
CREATE TABLE care.PayAgeExpTable (PayAgeExpTableUniq INTEGER PRIMARY KEY, Code VARCHAR(10), TypeFlag INT, Description VARCHAR(60), EffectiveDate DATETIME, RateDescription VARCHAR(60), ValidFrom INT, Rate DECIMAL(18,2), AgeExpTableLink VARCHAR(10));
CREATE TABLE care.PayBankAccountTransferSettings (PayBankAccountTransferSettingsUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60), PayBankAccountCode VARCHAR(10), DDTUserIdNumber VARCHAR(10), DDTUserName VARCHAR(30), AllowContra INT, BankDDTType VARCHAR(1), ContraRef VARCHAR(20), BankAbbreviation VARCHAR(10), TransferFileName VARCHAR(60), BPayBillerCode VARCHAR(20));
CREATE TABLE care.PayClearingHouseFund (PayClearingHouseFundUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60), CompanyName VARCHAR(60), Website VARCHAR(60), Email VARCHAR(60), Phone VARCHAR(20), Address1 VARCHAR(60), Address2 VARCHAR(60), SuburbCode VARCHAR(40), PostCode VARCHAR(10), IgnoreBeforeDate DATETIME);
CREATE TABLE care.PaySuperfund (PaySuperfundUniq INTEGER PRIMARY KEY, Code VARCHAR(10), FundName VARCHAR(60), SupplierCode VARCHAR(10), TransferFormat INT, MDIFilename VARCHAR(60), EmployerId VARCHAR(20), LocationId VARCHAR(20), PlanId VARCHAR(20), PayitemSuperSacrificeCode VARCHAR(10), PayitemSuperDeductionCode VARCHAR(10));
CREATE TABLE care.PayClearingHouseFundSuperLink (PayClearingHouseFundSuperLinkUniq INTEGER PRIMARY KEY, PayClearingHouseFundCode VARCHAR(10), PaySuperFund VARCHAR(10), ClearingHouseID VARCHAR(20));
CREATE TABLE care.PayCompany (PayCompanyUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60), ABN VARCHAR(11));
CREATE TABLE care.PayCostCentreGroup (PayCostCentreGroupUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.PayCostCentreCostedLeave (PayCostCentreCostedLeaveUniq INTEGER PRIMARY KEY, CostCentreCode VARCHAR(10), LeaveTypeCode VARCHAR(10), DebitAccountCode VARCHAR(30), CreditAccountCode VARCHAR(30));
CREATE TABLE care.PayEmpClassLeave (PayEmpClassLeaveUniq INTEGER PRIMARY KEY, PayEmployeeClassUniq VARCHAR(10), PayLeaveTypeUniq VARCHAR(10), OriginDate DATETIME);
CREATE TABLE care.PayEmpClassPayitem (PayEmpClassPayitemUniq INTEGER PRIMARY KEY, EmployeeId VARCHAR(20), ClassificationCode VARCHAR(10), PayitemCode VARCHAR(10), RateFlag INT, RosFlag INT, EffectiveDate DATETIME, Rate DECIMAL(18,2));
CREATE TABLE care.PayEmployeeBank (PayEmployeeBankUniq INTEGER PRIMARY KEY, PersonId VARCHAR(20), Sequence INT, PaymentTypeFlag INT, PaymentValue DECIMAL(18,2), PaymentUnitFlag INT, PeriodTypeFlag INT, ChequePaidTo VARCHAR(60), BankBSB VARCHAR(7), DDTAccountName VARCHAR(60), DDTAccountNr VARCHAR(20), DDTReference VARCHAR(20), IgnoreFlag INT);
CREATE TABLE care.PayEmployeeLeave (PayEmployeeLeaveUniq INTEGER PRIMARY KEY, PersonUniq VARCHAR(10), PayLeaveTypeUniq VARCHAR(10), StartDate DATETIME, EndDate DATETIME, HoursOfLeave DECIMAL(18,2));
CREATE TABLE care.PayEmployeeMsg (PayEmployeeMsgUniq INTEGER PRIMARY KEY, PersonId VARCHAR(20), MsgDate DATETIME, Msg VARCHAR(255));
CREATE TABLE care.PayHistoryLeave (PayHistoryLeaveUniq INTEGER PRIMARY KEY, PersonId VARCHAR(20), LeaveTypeCode VARCHAR(10), PayClassificationCode VARCHAR(10), PayCostCentreId VARCHAR(10), UsedHours DECIMAL(18,2), PrevQual DECIMAL(18,2), PrevHours DECIMAL(18,2), PrevDays DECIMAL(18,2), CurrQual DECIMAL(18,2), CurrHours DECIMAL(18,2), CurrDays DECIMAL(18,2), CurrCounts INT, CurrUncertDays INT);
CREATE TABLE care.CountryCode (CountryCodeUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60));
CREATE VIEW care.v_LookupValues AS
    SELECT n.TableName, c.ColumnName, v.CharValue AS Value, v.Description FROM LookupName n JOIN LookupColumn c ON c.LookupNameUniq = n.LookupNameUniq JOIN LookupColumnValueChar v ON v.LookupColumnUniq = c.LookupColumnUniq
    UNION ALL
    SELECT n.TableName, c.ColumnName, CAST(v.IntValue AS VARCHAR(10)), v.Description FROM LookupName n JOIN LookupColumn c ON c.LookupNameUniq = n.LookupNameUniq JOIN LookupColumnValueInt v ON v.LookupColumnUniq = c.LookupColumnUniq;
-- Res: residents, accommodation, locations, billing rates, standing journals and resident workfiles.
-- Person, Suburb, MaritalType and AddressType are shared with the Common writebacks.
CREATE TABLE care.ResReligion (ResReligionUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.ResBillingType (ResBillingTypeUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.ResExtraServiceRate (ResExtraServiceRateUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.ResEntryType (ResEntryTypeUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.ResDepartureType (ResDepartureTypeUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.ResResidentialType (ResResidentialTypeUniq INTEGER PRIMARY KEY, ResidentialTypeId VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.ResLocationType (ResLocationTypeUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.ResRCSClass (ResRCSClassUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60), HospitalClass VARCHAR(10), Rating INT);
CREATE TABLE care.ResService (ResServiceUniq INTEGER PRIMARY KEY, RacsNumber VARCHAR(20), Name VARCHAR(60), Code VARCHAR(10), RacsClassification VARCHAR(1), CertificationStatus BIT, CertificationDate DATETIME, EdiMinorCustomerId VARCHAR(20), PkiStoreLocation VARCHAR(260), PkiStorePassword VARCHAR(60), OlcCommenceDate DATETIME, ComplianceStatus INT, ComplianceDate DATETIME);
CREATE TABLE care.ResTransType (ResTransTypeUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60), LegAccountCode VARCHAR(30), CompanyLevelFlag INT, TaxGSTCategory VARCHAR(10), ReceiptTransaction INT);
CREATE TABLE care.ResBillingRate (ResBillingRateUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60), ChargePartial INT, ChargeLeave INT, PeriodType INT, ResTransTypeCode VARCHAR(10), ReportDescription VARCHAR(60), LimitToAccommodationCode VARCHAR(10), Mechanism INT);
CREATE TABLE care.ResBillingRateHist (ResBillingRateHistUniq INTEGER PRIMARY KEY, ResBillingRateUniq VARCHAR(10), EffectDate DATETIME, Amount DECIMAL(18,2));
CREATE TABLE care.ResStandingJournal (ResStandingJournalUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60), ResTransTypeCode VARCHAR(10), AccountType INT, JournalSign INT);
CREATE TABLE care.ResStandJrnlRates (ResStandJrnlRatesUniq INTEGER PRIMARY KEY, ResStandingJournalUniq VARCHAR(10), Amount DECIMAL(18,2), RateDescription VARCHAR(60));
CREATE TABLE care.ResResidentStandJournal (ResResidentStandJournalUniq INTEGER PRIMARY KEY, PersonId VARCHAR(20), JournalCode VARCHAR(10), JournalRate DECIMAL(18,2), ManualAmount DECIMAL(18,2));
CREATE TABLE care.ResResidentAccomHist (ResResidentAccomHistUniq INTEGER PRIMARY KEY, PersonUniq VARCHAR(10), ResAccommodationUniq VARCHAR(10), EffectDate DATETIME, StayId INT, EndDate DATETIME, AccomCode VARCHAR(10), EntryType VARCHAR(10), POWFlag INT, RespiteFlag INT, GovtDept INT, ACATStatus INT, AssessedAssets DECIMAL(18,2), FinanciallyAssessed INT, PostMarch2008Entry INT, BillingEndDate DATETIME, DepartureDate DATETIME, DepartureReasonCode VARCHAR(10), AdmissionPeriod INT, BondRetentionStart DATETIME, DepositInterestStart DATETIME, AccomChargeEndDate DATETIME, MaximumInterest DECIMAL(18,2), AnnualMeansTestedOpeningBalance DECIMAL(18,2), LifetimeMeansTestedOpeningBalance DECIMAL(18,2), DepositTermDate DATETIME, NotificationDate DATETIME, StandardTerminationInterest DECIMAL(18,2), HigherTerminationInterestStart DATETIME, HigherTerminationInterest DECIMAL(18,2), DepositRefundDate DATETIME, AssessedIncome DECIMAL(18,2), OriginalEntryDate DATETIME, Description VARCHAR(60), TranslationDialectCode VARCHAR(10), ResServiceCode VARCHAR(20), ResBillingTypeCode VARCHAR(10), TaskDiscountRateCode VARCHAR(10), PalliativeOnEntry INT, NsafBeenSighted INT, LeaveUsed INT, HospitalLeaveUsed INT, BillingDate DATETIME, ResResidentAccomHistCode VARCHAR(10), ResDepartureTypeCode VARCHAR(10), ResEntryTypeCode VARCHAR(10));
CREATE TABLE care.ResResidentAHRCS (ResResidentAHRCSUniq INTEGER PRIMARY KEY, ResResidentAccomHistUniq VARCHAR(10), HardshipClass INT, HardshipSupplement DECIMAL(18,2), AssetStatus INT, PensionStatus INT, BasicDailyFeeType INT, DailyFeeAmount DECIMAL(18,2), Classification VARCHAR(10), ACFIA INT, ACFIB INT, ACFIC INT, AccommodationChargeAmount DECIMAL(18,2), SubsidyCalculationMethod INT, AccommodationChargeEnd DATETIME, DementiaSupplement INT, VeteransSupplement INT, BdfSupplement INT, ReduceFeeByHardship INT, GrandparentedFeeRule INT, ResExtraServiceRateCode VARCHAR(10), IncreaseExtraServiceRate INT, CompensationReductionRate DECIMAL(18,2), ExcessSocialLeaveReductionRate DECIMAL(18,2), DepositAgreementType INT, ResLocationCode VARCHAR(10), DepositAmount DECIMAL(18,2), LumpSumAmount DECIMAL(18,2), DepositInterestRate DECIMAL(18,2), RetentionValue DECIMAL(18,2), RetentionCount INT, MinimumRetentions INT, InterestChargedTo INT, UnpaidFeeInterestRate DECIMAL(18,2), DapChargeToDeposit INT, DapAmountToCharge DECIMAL(18,2), DapChargeInterest INT, BdcfChargeToDeposit INT, BcdfAmountToCharge DECIMAL(18,2), BcdfChargeInterest INT, MeanTestedChargeToDeposit INT, MeanTestedAmountToCharge DECIMAL(18,2), MeanTestedChargeInterest INT, ExServChargeToDeposit INT, ExServAmountToCharge DECIMAL(18,2), ExServChargeInterest INT, CompChargeToDeposit INT, CompAmountToCharge DECIMAL(18,2), CompChargeInterest INT, ExSocialChargeToDeposit INT, ExSocialAmountToCharge DECIMAL(18,2), ExSocialChargeInterest INT, InterestCalcOption INT, InterestCap DECIMAL(18,2), AnAccClassification INT, ResTransTypeCodeAccomChrg VARCHAR(10), StartDate DATETIME, ResRCSClassCode VARCHAR(10), SubsidyReduction DECIMAL(18,2), AccommodationCharge DECIMAL(18,2), grandparented DECIMAL(18,2), BondRegPayment DECIMAL(18,2), BondRegPaymentReduced DECIMAL(18,2), BondRegPaymentStart DATETIME, BondReduceDate DATETIME, BondRegPaymentPeriod INT, BondRegPaymentAppliedTo DATETIME, ResTransTypeCodeBondReg VARCHAR(10), BondNumber INT, AcfiAssessed INT, AccommodationSupplement DECIMAL(18,2));
CREATE TABLE care.ResACFISubsidySettings (ResACFISubsidySettingsUniq INTEGER PRIMARY KEY, EffectDate DATETIME, MaximumInterest DECIMAL(18,2));
CREATE TABLE care.ResWorkfile (ResWorkfileUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60), TotalAmount DECIMAL(18,2));
CREATE TABLE care.ResWorkfileEntry (ResWorkfileEntryUniq INTEGER PRIMARY KEY, ResWorkfileCode VARCHAR(10), SequenceNum INT, PersonId VARCHAR(20), ResAccommodationCode VARCHAR(10), ResTranTypeCode VARCHAR(10), EffectDate DATETIME, Amount DECIMAL(18,2), Reference VARCHAR(30), Notes VARCHAR(100), AccountType VARCHAR(10), RateAmount DECIMAL(18,2), Units DECIMAL(18,2));
CREATE TABLE care.ResRCSClassRateHist (ResRCSClassRateHistUniq INTEGER PRIMARY KEY, ResRCSClassUniq VARCHAR(10), EffectDate DATETIME, ResTransactionType VARCHAR(10), MaxSubsidy DECIMAL(18,2), Conditional DECIMAL(18,2), ResTransTypeProvisional VARCHAR(10), HoursPerDay DECIMAL(18,2), DollarsPerHour DECIMAL(18,2));
CREATE TABLE care.ResAccommodationHistory (ResAccommodationHistoryUniq INTEGER PRIMARY KEY, AccommodationCode VARCHAR(10), EffectDate DATETIME, BedCount INT);
CREATE TABLE care.ResAccommodationLeave (ResAccommodationLeaveUniq INTEGER PRIMARY KEY, ResAccommodationHistoryUniq VARCHAR(10), SocialThreshold INT, HospitalThreshold INT, PreEntryThreshold INT);
CREATE TABLE care.ResAccommodationRCSFee (ResAccommodationRCSFeeUniq INTEGER PRIMARY KEY, ResAccommodationHistoryUniq VARCHAR(10), PensionerRate DECIMAL(18,2), NonPensionerRate DECIMAL(18,2), MaxITSPart DECIMAL(18,2), MaxITSNon DECIMAL(18,2), AdjustedSubsidyReduction DECIMAL(18,2), InitSubsidyReductionNon DECIMAL(18,2), InitSubsidyReductionPart DECIMAL(18,2), ConcessionalRatioPenalty DECIMAL(18,2), ConcessionalRatioHighSub DECIMAL(18,2), GrandparentedFee DECIMAL(18,2), RemoteAreaAllowance DECIMAL(18,2), MaxAssessedAssets DECIMAL(18,2), MinAssessedAssets DECIMAL(18,2), MaxAccomCharge DECIMAL(18,2), MaxAccomChargePensioner DECIMAL(18,2), MaxAccomChargeNonCompliant DECIMAL(18,2), PhasedRate DECIMAL(18,2), ProtectedRate DECIMAL(18,2), ExStandardRate DECIMAL(18,2), ExNonStandardRate DECIMAL(18,2), ExPhasedRate DECIMAL(18,2), ExProtectedRate DECIMAL(18,2), BasicDailyFeeSupp DECIMAL(18,2));
CREATE TABLE care.ResAccommodationRespite (ResAccommodationRespiteUniq INTEGER PRIMARY KEY, ResAccommodationHistoryUniq VARCHAR(10), MaxRespiteNormal INT, MaxRespiteSpecial INT, RespiteSupplementHigh DECIMAL(18,2), RespiteSupplementLow DECIMAL(18,2), RRIHigh DECIMAL(18,2), RRILow DECIMAL(18,2));
CREATE TABLE care.ResAccommodationSubsidy (ResAccommodationSubsidyUniq INTEGER PRIMARY KEY, ResAccommodationHistoryUniq VARCHAR(10), NoBondAssisted DECIMAL(18,2), NoBondConcessionalNormal DECIMAL(18,2), NoBondConcessional40 DECIMAL(18,2), NoBondTransitionalHigh DECIMAL(18,2), NoBondTransitionalLow DECIMAL(18,2), ViabilitySupplement DECIMAL(18,2), PayrollTaxSupplement DECIMAL(18,2), PayrollTaxMaxClass INT, PensionerSupplement DECIMAL(18,2), PayrollTaxMinClass INT, ChargeExempt DECIMAL(18,2), NoBondTransitionalUnCert DECIMAL(18,2), MaxTransAccomSupp DECIMAL(18,2), MaxAccomSupp DECIMAL(18,2), ViabilitySupplementLow DECIMAL(18,2));
CREATE TABLE care.ResAccommodationFeeType (ResAccommodationFeeTypeUniq INTEGER PRIMARY KEY, FeeType INT, AccommodationCode VARCHAR(10), TransTypeCode VARCHAR(10));
CREATE TABLE care.ResSubsidyType (ResSubsidyTypeUniq INTEGER PRIMARY KEY, SubsidyType VARCHAR(10));
CREATE TABLE care.ResAccommodationSubsidyType (ResAccommodationSubsidyTypeUniq INTEGER PRIMARY KEY, AccommodationCode VARCHAR(10), SubsidyType VARCHAR(10), LegAccountAccrual VARCHAR(30), LegAccountClearing VARCHAR(30), LegAccountIncome VARCHAR(30), LegAccountIncomeAdjust VARCHAR(30));
CREATE TABLE care.ResLocationTypeDepositRateHist (ResLocationTypeDepositRateHistUniq INTEGER PRIMARY KEY, LocationType VARCHAR(10), FromDate DATETIME, DepositAmount DECIMAL(18,2));
CREATE TABLE care.RacsClassificationType (RacsClassificationTypeUniq INTEGER PRIMARY KEY, Code VARCHAR(1));
CREATE TABLE care.ResResidentAdmission (ResResidentAdmissionUniq INTEGER PRIMARY KEY, PersonId VARCHAR(20), AdmissionNumber VARCHAR(20));
CREATE TABLE care.ResResidentBillRateHist (ResResidentBillRateHistUniq INTEGER PRIMARY KEY, PersonId VARCHAR(20), RateCode VARCHAR(10), EffectStartDate DATETIME, EffectEndDate DATETIME);
CREATE TABLE care.ResResidentAHBillRateHist (ResResidentAHBillRateHistUniq INTEGER PRIMARY KEY, PersonId VARCHAR(20), AccommodationCode VARCHAR(10), EffectDate DATETIME, RateCode VARCHAR(10), EffectStartDate DATETIME, EffectEndDate DATETIME, SequenceNo INT);
CREATE TABLE care.ResResidentAHStandJournal (ResResidentAHStandJournalUniq INTEGER PRIMARY KEY, PersonId VARCHAR(20), AccommodationCode VARCHAR(10), EffectDate DATETIME, JournalCode VARCHAR(10), JournalRate DECIMAL(18,2), ManualAmount DECIMAL(18,2));
CREATE TABLE care.ResResidentAHLeave (ResResidentAHLeaveUniq INTEGER PRIMARY KEY, PersonCode VARCHAR(20), AccommodationCode VARCHAR(10), EffectDate DATETIME, StartDate DATETIME, EndDate DATETIME, LeaveType INT, HospitalCode VARCHAR(10));
-- Person_Resident: the persons that a resident's person part names (its FK check reads PersonId).
CREATE VIEW care.Person_Resident AS SELECT PersonId FROM Person;
-- Read only by the Res and Schedule writebacks: a stay's translation dialect and discount rate.
CREATE TABLE care.TranslationDialect (TranslationDialectUniq INTEGER PRIMARY KEY, Code VARCHAR(10));
CREATE TABLE care.TaskDiscountRate (TaskDiscountRateUniq INTEGER PRIMARY KEY, Code VARCHAR(10));
-- Schedule: a resident's task template; its location check joins a location's PurLocation to its delivery AddressSource.
CREATE TABLE care.ResResidentAHTaskTemplate (ResResidentAHTaskTemplateUniq INTEGER PRIMARY KEY, PersonId VARCHAR(20), AccommodationCode VARCHAR(10), ServiceTypeCode VARCHAR(10), DiscountRateCode VARCHAR(10), FundingBodyCode VARCHAR(10), StartDate DATETIME, StartTime VARCHAR(8), EndTime VARCHAR(8), EarliestStartTime VARCHAR(8), LatestEndTime VARCHAR(8), Recurrence INT, RecurrenceEndDate DATETIME, LocationCode VARCHAR(10), Note VARCHAR(255), DefaultEmployeeId VARCHAR(20));
CREATE TABLE care.AddressSource (Id INTEGER PRIMARY KEY);
-- Pur, Ros, Schedule and Trd writebacks.
CREATE TABLE care.PurUOM (PurUOMUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60));
CREATE TABLE care.PurInventory (PurInventoryUniq INTEGER PRIMARY KEY, InventoryId VARCHAR(20), Description VARCHAR(60), UOMNr INT, PurUOMCode VARCHAR(10), OrganisationCode VARCHAR(20), OrganisationUniq VARCHAR(10), PackageSize INT, LegAccountCode VARCHAR(40), CrdDissectionCode VARCHAR(20), GstStatus INT, UnitPrice DECIMAL(18,2), IsContractedPrice INT, IsCapitalItem INT, StartDate DATETIME, EndDate DATETIME, SupplierReference VARCHAR(30), Brand VARCHAR(30));
CREATE TABLE care.PurLocation (PurLocationUniq INTEGER PRIMARY KEY, Code VARCHAR(20), Description VARCHAR(60), LocationTypeCode VARCHAR(20), LocationCodeParent VARCHAR(20), DelAddress1 VARCHAR(60), DelAddress2 VARCHAR(60), DelAddress3 VARCHAR(60), SuburbCodeDel VARCHAR(60), PostCodeDel VARCHAR(10), DelPhone VARCHAR(20), DelFax VARCHAR(20), DelContact VARCHAR(60), InvAddress1 VARCHAR(60), InvAddress2 VARCHAR(60), InvAddress3 VARCHAR(60), SuburbCodeInv VARCHAR(60), PostCodeInv VARCHAR(10), InvPhone VARCHAR(20), InvFax VARCHAR(20), InvContact VARCHAR(60), CrdAnalysisCode VARCHAR(20), LocationUniq VARCHAR(10), DelAddressSourceId INT);
CREATE TABLE care.TxGroupPurOrder (TxGroupPurOrderUniq INTEGER PRIMARY KEY, SequenceNo VARCHAR(20), CreatorOperatorCode VARCHAR(30), CreatorRoleCode VARCHAR(20), SupplierCode VARCHAR(20), LocationCode VARCHAR(20), OrderDate DATETIME, DateDue DATETIME, QuoteReference VARCHAR(30), Description VARCHAR(60), UrgencyStatus VARCHAR(20), DeliveryInstructions VARCHAR(100), Contact VARCHAR(60), Phone VARCHAR(20));
CREATE TABLE care.TxDetailPurOrder (TxDetailPurOrderUniq INTEGER PRIMARY KEY, TxGroupPurOrderUniq VARCHAR(10), PurInventoryCode VARCHAR(20), Quantity DECIMAL(18,2), UOMCode VARCHAR(10), Rate DECIMAL(18,2), HasGST VARCHAR(1), LegAccountCode VARCHAR(40), CrdDissectionCode VARCHAR(20), Note VARCHAR(100));
CREATE TABLE care.RosSecurityGroup (RosSecurityGroupUniq INTEGER PRIMARY KEY, Code VARCHAR(20), Description VARCHAR(60), GlobalAccess INT);
CREATE TABLE care.RosSecurityGroupDomain (RosSecurityGroupDomainUniq INTEGER PRIMARY KEY, SecurityGroup VARCHAR(20), Domain VARCHAR(20));
CREATE TABLE care.RosDayClass (RosDayClassUniq INTEGER PRIMARY KEY, Code VARCHAR(20), Description VARCHAR(60), ClassificationCode VARCHAR(20), ClassificationDescription VARCHAR(60), ActiveFlag INT, CostingRule INT, SelectorCode VARCHAR(20), Time VARCHAR(8), GroupitemCode VARCHAR(20), Position INT);
CREATE TABLE care.RosRosterGrid (RosRosterGridUniq INTEGER PRIMARY KEY, PersonId VARCHAR(20), Surname VARCHAR(60), FirstName VARCHAR(60), RosterDay DATETIME, StartTime VARCHAR(8), EndTime VARCHAR(8), ClassificationCode VARCHAR(20), PayCostCentreCode VARCHAR(20), Description VARCHAR(60), LocationCode VARCHAR(20), MiscBreak VARCHAR(8), Break1Start VARCHAR(8), Break1End VARCHAR(8), Break2Start VARCHAR(8), Break2End VARCHAR(8), InCharge INT, LeaveTypeCode VARCHAR(20), Training1Start VARCHAR(8), Training1End VARCHAR(8), PayDayTypeCodeAlt VARCHAR(20), PayItems VARCHAR(200));
-- The shifts of the roster grid writebacks (RosterGrid, RosterGrid_v001, RosRosterGrid_v2).
CREATE TABLE care.RosterGrid (RosterGridUniq INTEGER PRIMARY KEY, Overwrite VARCHAR(1), RosterType INT, ScheduleCode VARCHAR(20), DomainCode VARCHAR(20), ShiftDay DATETIME, PersonId VARCHAR(20), PositionY INT, ShiftDescription VARCHAR(60), InCharge INT, StartTime DATETIME, EndTime DATETIME, MiscBreaks DATETIME, ClassificationCode VARCHAR(20), CostCentreCode VARCHAR(20), LocationCode VARCHAR(20), SplitCode VARCHAR(20), Break1Start DATETIME, Break1End DATETIME, LeaveTypeCode VARCHAR(20), WorkShift INT, PayDayTypeCodeAlternate VARCHAR(20));
CREATE TABLE care.EmployeeAlternateIdentifier (EmployeeAlternateIdentifierUniq INTEGER PRIMARY KEY, PersonId VARCHAR(20), ExternalSystemCode VARCHAR(60), ExternalId VARCHAR(30));
CREATE TABLE care.AlternateIdentifierType (Id INT, Description VARCHAR(60), Visibility INT);
CREATE TABLE care.AlternateIdentifier (AlternateIdentifierUniq INTEGER PRIMARY KEY, TypeId INT, AlternateId VARCHAR(30), Active BIT);
CREATE TABLE care.PlnClientNoteType (PlnClientNoteTypeUniq INTEGER PRIMARY KEY, Code VARCHAR(20));
CREATE TABLE care.PlnClientNote (PlnClientNoteUniq INTEGER PRIMARY KEY, ClientId VARCHAR(20), ClientNoteType VARCHAR(20), NoteText VARCHAR(500), EmployeeId VARCHAR(20), Urgency INT, FollowUpRequired BIT, Favourite BIT);
CREATE TABLE care.TrdClient (TrdClientUniq INTEGER PRIMARY KEY, PersonUniq VARCHAR(10), OrganisationUniq VARCHAR(10));
CREATE TABLE care.TrdClientOrganisation (TrdClientOrganisationUniq INTEGER PRIMARY KEY, Code VARCHAR(20), Description VARCHAR(60), ABN VARCHAR(20), ACN VARCHAR(20), StreetAddress1 VARCHAR(60), StreetAddress2 VARCHAR(60), StreetAddress3 VARCHAR(60), StreetSuburb VARCHAR(60), PostalAddress1 VARCHAR(60), PostalAddress2 VARCHAR(60), PostalAddress3 VARCHAR(60), PostalSuburb VARCHAR(60), ContactName VARCHAR(60), PhoneNumber VARCHAR(20), FaxNumber VARCHAR(20), ParentOrganisationCode VARCHAR(20), MobileNumber VARCHAR(20), Email VARCHAR(100), CCEmail VARCHAR(100), Comments VARCHAR(500), PrimaryContactTitle VARCHAR(20), PrimaryContactFirstName VARCHAR(60), PrimaryContactSurname VARCHAR(60), PrimaryContactPosition VARCHAR(60), PrimaryContactPhone VARCHAR(20), PrimaryContactEmail VARCHAR(100), SecondaryContactTitle VARCHAR(20), SecondaryContactFirstName VARCHAR(60), SecondaryContactSurname VARCHAR(60), SecondaryContactPosition VARCHAR(60), SecondaryContactPhone VARCHAR(20), SecondaryContactEmail VARCHAR(100));
CREATE TABLE care.TrdClientPerson (TrdClientPersonUniq INTEGER PRIMARY KEY, PersonId VARCHAR(20), FirstName VARCHAR(60), Surname VARCHAR(60), MiddleName VARCHAR(60), PrefName VARCHAR(60), Title VARCHAR(20), Gender VARCHAR(1), Birthday DATETIME, HomePhone VARCHAR(20), WorkPhone VARCHAR(20), MobilePhone VARCHAR(20), FaxNumber VARCHAR(20), OtherPhone VARCHAR(20), AddressType VARCHAR(20), MaritalType VARCHAR(20), LanguageType VARCHAR(20), Email VARCHAR(100), LanguageFluency VARCHAR(20), LanguageComments VARCHAR(200), CCEmail VARCHAR(100), Comments VARCHAR(500));
CREATE TABLE care.LanguageType (LanguageTypeUniq INTEGER PRIMARY KEY, LanguageTypeId VARCHAR(20));
CREATE TABLE care.LanguageFluency (LanguageFluencyUniq INTEGER PRIMARY KEY, LanguageFluencyId VARCHAR(20));
CREATE TABLE care.TrdClientAccount (TrdClientAccountUniq INTEGER PRIMARY KEY, ClientCode VARCHAR(20), ProfitCentre VARCHAR(20), StartDate DATETIME, EndDate DATETIME, ClientAccountNo VARCHAR(20), Description VARCHAR(60), BranchCode VARCHAR(20), BankAccountNo VARCHAR(20), DDTReference VARCHAR(20), TermsOrigin INT, TermsDays INT, BPayCustomerReferenceNumber VARCHAR(30));
CREATE TABLE care.TrdProfitCentre (TrdProfitCentreUniq INTEGER PRIMARY KEY, Code VARCHAR(20), Description VARCHAR(60), ControlAccount VARCHAR(40), GSTAccount VARCHAR(40), CashAccount VARCHAR(40), BankAccount VARCHAR(40), DefaultIncomeCompany VARCHAR(40), InvoiceJournalCode VARCHAR(20), InvoiceJournalDescription VARCHAR(60), ReceiptJournalCode VARCHAR(20), ReceiptJournalDescription VARCHAR(60), DepositJournalCode VARCHAR(20), DepositJournalDescription VARCHAR(60));
CREATE TABLE care.TrdSaleType (TrdSaleTypeUniq INTEGER PRIMARY KEY, Code VARCHAR(20), Description VARCHAR(60), Rate DECIMAL(18,2), GSTCategoryCode VARCHAR(10), IncomeAccountCode VARCHAR(40), OverrideSaleTypeCompanyType INT);
CREATE TABLE care.TxGroupDtInvoice (TxGroupDtInvoiceUniq INTEGER PRIMARY KEY, ClientAccountNo VARCHAR(20), InvoiceNo VARCHAR(20), InvoiceDescription VARCHAR(60), Reference VARCHAR(30), Contact VARCHAR(60), InvoiceDate DATETIME, DueDate DATETIME, SaleItem VARCHAR(20), LineNotes VARCHAR(200), TaxGSTCategory VARCHAR(10), Quantity DECIMAL(18,2), Rate DECIMAL(18,2), TxInvoiceStatusId INT);
-- Tables of other areas that these writebacks' checks read (only the columns they read).
CREATE TABLE care.PayDayType (PayDayTypeUniq INTEGER PRIMARY KEY, Code VARCHAR(20));
CREATE TABLE care.PaySelector (PaySelectorUniq INTEGER PRIMARY KEY, Code VARCHAR(20));
CREATE TABLE care.RosDomain (RosDomainUniq INTEGER PRIMARY KEY, RosDomainId VARCHAR(20));
-- Leg: the general ledger (accounts, companies, periods, dimensions, budgets), its workfiles and their tax records.
CREATE TABLE care.LegInfo (LegInfoUniq INTEGER PRIMARY KEY, AccountCodeSize INT, AccountCodeDotPos INT, AccountCompanyStructure INT, EarliestPostingDate DATETIME, AccountCompanyDepth INT, AccountCompanySize1 INT, AccountCompanySize2 INT, AccountCompanySize3 INT, AccountCompanySize4 INT, AccountCompanySize5 INT, AccountCompanySize6 INT, AccountCompanySize7 INT, AccountCompanySize8 INT, AccountCompanySize9 INT, AccountCompanySize10 INT);
INSERT INTO care.LegInfo (AccountCodeSize, AccountCodeDotPos, AccountCompanyStructure, AccountCompanyDepth, AccountCompanySize1, AccountCompanySize2) VALUES (4, 2, 11222, 2, 2, 3);
CREATE TABLE care.LegPeriod (LegPeriodUniq INTEGER PRIMARY KEY, StartDate DATETIME, EndDate DATETIME);
CREATE TABLE care.LegAccountCode (LegAccountCodeUniq INTEGER PRIMARY KEY, AccountCode VARCHAR(20), Description VARCHAR(60), AccountType INT, DefaultSign INT, ZeroAtYearEnd INT, BankAccountType INT, BankAccountCode VARCHAR(10), LinkToLegAccountCode VARCHAR(20), LinkToSameCompanyLevel INT, YearEndLegAccountCode VARCHAR(20), GroupLevel INT, AccountLevel INT, Selection VARCHAR(10), ReportFlag1 VARCHAR(10), ReportFlag2 VARCHAR(10), ReportFlag3 VARCHAR(10), ReportFlag4 VARCHAR(10), ReportFlag5 VARCHAR(10), ReportFlag6 VARCHAR(10), ReportFlag7 VARCHAR(10), ReportFlag8 VARCHAR(10), ReportFlag9 VARCHAR(10), BudgetStatus INT, BudgetIncrease DECIMAL(18,2), LinkToCompanyLevel INT, LegAccountCodeUniqLinkTo VARCHAR(10), LegAccountCodeUniqYearEnd VARCHAR(10));
CREATE TABLE care.LegAccountDimension (LegAccountDimensionUniq INTEGER PRIMARY KEY, Id INT, Code VARCHAR(20), Description VARCHAR(60), DataType INT, DimensionType INT, Sequence INT, Length INT, Offset INT, Active BIT);
CREATE TABLE care.LegAccountDimensionData (LegAccountDimensionDataUniq INTEGER PRIMARY KEY, LegAccountDimensionId INT, Code VARCHAR(20), Description VARCHAR(60), Active BIT);
CREATE TABLE care.LegAccountOpeningBal (LegAccountOpeningBalUniq INTEGER PRIMARY KEY, AccountCode VARCHAR(40), YearNumber INT, StartOfFinancialYear DATETIME, Budget101 DECIMAL(18,2), Budget102 DECIMAL(18,2), Budget103 DECIMAL(18,2), Budget104 DECIMAL(18,2), Budget105 DECIMAL(18,2), Budget106 DECIMAL(18,2), Budget107 DECIMAL(18,2), Budget108 DECIMAL(18,2), Budget109 DECIMAL(18,2), Budget110 DECIMAL(18,2), Budget111 DECIMAL(18,2), Budget112 DECIMAL(18,2), Budget201 DECIMAL(18,2), Budget202 DECIMAL(18,2), Budget203 DECIMAL(18,2), Budget204 DECIMAL(18,2), Budget205 DECIMAL(18,2), Budget206 DECIMAL(18,2), Budget207 DECIMAL(18,2), Budget208 DECIMAL(18,2), Budget209 DECIMAL(18,2), Budget210 DECIMAL(18,2), Budget211 DECIMAL(18,2), Budget212 DECIMAL(18,2));
CREATE TABLE care.LegBudgetingFigures (LegBudgetingFiguresUniq INTEGER PRIMARY KEY, FullAccountCode VARCHAR(40), Year INT, Budget1Period01 DECIMAL(18,2), Budget1Period02 DECIMAL(18,2), Budget1Period03 DECIMAL(18,2), Budget1Period04 DECIMAL(18,2), Budget1Period05 DECIMAL(18,2), Budget1Period06 DECIMAL(18,2), Budget1Period07 DECIMAL(18,2), Budget1Period08 DECIMAL(18,2), Budget1Period09 DECIMAL(18,2), Budget1Period10 DECIMAL(18,2), Budget1Period11 DECIMAL(18,2), Budget1Period12 DECIMAL(18,2), Budget2Period01 DECIMAL(18,2), Budget2Period02 DECIMAL(18,2), Budget2Period03 DECIMAL(18,2), Budget2Period04 DECIMAL(18,2), Budget2Period05 DECIMAL(18,2), Budget2Period06 DECIMAL(18,2), Budget2Period07 DECIMAL(18,2), Budget2Period08 DECIMAL(18,2), Budget2Period09 DECIMAL(18,2), Budget2Period10 DECIMAL(18,2), Budget2Period11 DECIMAL(18,2), Budget2Period12 DECIMAL(18,2));
CREATE TABLE care.LegBudgetingSource (LegBudgetingSourceUniq INTEGER PRIMARY KEY, FullAccountCode VARCHAR(40), Year INT, CompanyCode VARCHAR(20), AccountCode VARCHAR(20), CompanyDescription VARCHAR(60), AccountDescription VARCHAR(60), BudgetPreviousYear DECIMAL(18,2), BudgetUpToPeriodInPreviousYear DECIMAL(18,2), ActualUpToPeriodInPreviousYear DECIMAL(18,2), ProjectedActual DECIMAL(18,2), Budget1Period01 DECIMAL(18,2), Budget1Period02 DECIMAL(18,2), Budget1Period03 DECIMAL(18,2), Budget1Period04 DECIMAL(18,2), Budget1Period05 DECIMAL(18,2), Budget1Period06 DECIMAL(18,2), Budget1Period07 DECIMAL(18,2), Budget1Period08 DECIMAL(18,2), Budget1Period09 DECIMAL(18,2), Budget1Period10 DECIMAL(18,2), Budget1Period11 DECIMAL(18,2), Budget1Period12 DECIMAL(18,2), ActualPeriod01 DECIMAL(18,2), ActualPeriod02 DECIMAL(18,2), ActualPeriod03 DECIMAL(18,2), ActualPeriod04 DECIMAL(18,2), ActualPeriod05 DECIMAL(18,2), ActualPeriod06 DECIMAL(18,2), ActualPeriod07 DECIMAL(18,2), ActualPeriod08 DECIMAL(18,2), ActualPeriod09 DECIMAL(18,2), ActualPeriod10 DECIMAL(18,2), ActualPeriod11 DECIMAL(18,2), ActualPeriod12 DECIMAL(18,2), AdjustToProjectionDollars DECIMAL(18,2), Reason VARCHAR(60), UnitRate DECIMAL(18,2), Units DECIMAL(18,2), CPIorInflation DECIMAL(18,2), PhasingType VARCHAR(20), BudgetCalculationMethod VARCHAR(20));
CREATE TABLE care.TaxABNDetails (TaxABNDetailsUniq INTEGER PRIMARY KEY, Abn DECIMAL(18,2), AbnDivision INT, flagCash INT, Description VARCHAR(60), PeriodFlag INT, PreiodStart DATETIME, PeriodFlagW INT, PeriodStartW DATETIME, PeriodStartI DATETIME, fT2 DECIMAL(18,2), fT3 DECIMAL(18,2), fT4 INT, LegAccountuniqRndCrd VARCHAR(40), legaccountuniqBnkCrd VARCHAR(40), WkFileCodeAqCR VARCHAR(10), WKFilecodeAqRB VARCHAR(10), legaccountuniqRndRes VARCHAR(40), legaccountuniqBnkRes VARCHAR(40), WkFileCodeSSCR VARCHAR(10), WkFileCodeSSRB VARCHAR(10), legaccountuniqRndW2 VARCHAR(40), legaccountuniqBnkW2 VARCHAR(40), WkFileCodeW2CR VARCHAR(10), WkFileCodeW2RB VARCHAR(10), legaccountuniqRndW4 VARCHAR(40), legaccountuniqBnkW4 VARCHAR(40), WkFileCodeW4CR VARCHAR(10), WkFileCodeW4RB VARCHAR(10), LegAccountUniqGSTSS VARCHAR(10), LegAccountUniqGSTAcq VARCHAR(10), IsDefault BIT, CompanyName VARCHAR(60), StreetAddress1 VARCHAR(60), StreetAddress2 VARCHAR(60), StreetAddress3 VARCHAR(60), StreetSuburbCode VARCHAR(40), StreetPostCode VARCHAR(10), PostalAddress1 VARCHAR(60), PostalAddress2 VARCHAR(60), PostalAddress3 VARCHAR(60), PostalSuburbCode VARCHAR(40), PostalPostCode VARCHAR(10), Website VARCHAR(100), EmailAddress VARCHAR(100), PhoneNumber VARCHAR(20), FaxNumber VARCHAR(20));
CREATE TABLE care.TaxBASTransactionType (TaxBASTransactionTypeUniq INTEGER PRIMARY KEY, Code VARCHAR(10), Description VARCHAR(60), GSTProcessId INT, LegAccountUniqBank VARCHAR(10), LegAccountUniqGst VARCHAR(10), LegAccountUniqIncExp VARCHAR(10));
CREATE TABLE care.LegWorkfile (LegWorkfileUniq INTEGER PRIMARY KEY, Code VARCHAR(20), Description VARCHAR(60), GroupDate DATETIME, RecordCount INT, PostingStatus INT DEFAULT 0);
CREATE TABLE care.LegWorkfileGroup (LegWorkfileGroupUniq INTEGER PRIMARY KEY, LegWorkfileUniq VARCHAR(10), GroupNumber INT, TransactionDate DATETIME, GroupNotes VARCHAR(60), Reference1 VARCHAR(30), Reference2 VARCHAR(30), GroupAmount DECIMAL(18,2), FromDate DATETIME, ToDate DATETIME, GSTEntryMode INT);
CREATE TABLE care.LegWorkfileEntry (LegWorkfileEntryUniq INTEGER PRIMARY KEY, LegWorkfileGroupUniq VARCHAR(10), LegWorkfileUniq VARCHAR(10), AccountCode VARCHAR(40), Amount DECIMAL(18,2), TransactionNote VARCHAR(60), Sequence INT, Type INT, LegAccountUniq VARCHAR(10), LegAccountUniqGST VARCHAR(10), TaxGSTCode VARCHAR(10), GSTAmount DECIMAL(18,2), AmountIncGST DECIMAL(18,2), TaxGSTCategoryCode VARCHAR(10), GSTAccountCode VARCHAR(40));
CREATE TABLE care.TaxBASTransaction (TaxBASTransactionUniq INTEGER PRIMARY KEY, TaxBasTransactionTypeCode VARCHAR(10), Reference1 VARCHAR(30), Reference2 VARCHAR(30), Description VARCHAR(60), EffectDate DATETIME, Amount DECIMAL(18,2));
CREATE TABLE care.TaxBASTransactionEntry (TaxBASTransactionEntryUniq INTEGER PRIMARY KEY, TaxBasTransactionUniq VARCHAR(10), TaxGSTCode VARCHAR(10), LegAccountCodeBank VARCHAR(40), LegAccountCodeGst VARCHAR(40), LegAccountCodeIncExp VARCHAR(40), Amount DECIMAL(18,2));
CREATE TABLE care.TaxGSTDetails (TaxGSTDetailsUniq INTEGER PRIMARY KEY, SourceUniq VARCHAR(10), Amount DECIMAL(18,2), GSTAmount DECIMAL(18,2), PostedDate DATETIME, TaxGSTCode VARCHAR(10), AccountCode VARCHAR(40));
CREATE TABLE care.LegIntegrationLink (LegIntegrationLinkUniq INTEGER PRIMARY KEY, LegWorkfileGroupUniq VARCHAR(10), SourceRecordUniq VARCHAR(10), ProgramId INT, ProgramName VARCHAR(30), ProcessId INT, EffectiveDate DATETIME);
CREATE TABLE care.LegCompanyMetrics (LegCompanyMetricsUniq INTEGER PRIMARY KEY, CompanyCode VARCHAR(30), Year INT, Beds DECIMAL(18,2), Packages DECIMAL(18,2), ILUs DECIMAL(18,2), Occupancy DECIMAL(18,2), ConcessionalRatio DECIMAL(18,2), EmployeesFullCount DECIMAL(18,2), Terminals DECIMAL(18,2), MaintenanceHours DECIMAL(18,2), OrdinaryLabourHours DECIMAL(18,2), LaundryCount DECIMAL(18,2), MarketingRecharge DECIMAL(18,2), CorporateRecharge DECIMAL(18,2), NominalSplit DECIMAL(18,2));
CREATE TABLE care.LegAccountDimensionSetting (LegAccountDimensionSettingUniq INTEGER PRIMARY KEY, StandardMode INT, BalanceSheetStart VARCHAR(20), BalanceSheetEnd VARCHAR(20), BalanceSheetDescMode INT, ProfitLossStart VARCHAR(20), ProfitLossEnd VARCHAR(20), ProfitLossDescMode INT);
CREATE TABLE care.LegAccountDimensionDataDef (LegAccountDimensionDataDefUniq INTEGER PRIMARY KEY, Id INT, Description VARCHAR(60), OneStart VARCHAR(20), OneEnd VARCHAR(20), TwoStart VARCHAR(20), TwoEnd VARCHAR(20), ThreeStart VARCHAR(20), ThreeEnd VARCHAR(20), FourStart VARCHAR(20), FourEnd VARCHAR(20), FiveStart VARCHAR(20), FiveEnd VARCHAR(20), SixStart VARCHAR(20), SixEnd VARCHAR(20), SevenStart VARCHAR(20), SevenEnd VARCHAR(20), EightStart VARCHAR(20), EightEnd VARCHAR(20), NineStart VARCHAR(20), NineEnd VARCHAR(20));
CREATE TABLE care.LegAccountDimensionDataLinkDef (LegAccountDimensionDataLinkDefUniq INTEGER PRIMARY KEY, Sequence INT, Dimension VARCHAR(20), SourceStart VARCHAR(20), SourceEnd VARCHAR(20), DimensionDataDest VARCHAR(20));
CREATE TABLE care.LegAccountDimensionDataDefProcess (LegAccountDimensionDataDefProcessUniq INTEGER PRIMARY KEY, Dummy VARCHAR(20));
CREATE TABLE care.LegAccountDimensionDataDefProcessSpecific (LegAccountDimensionDataDefProcessSpecificUniq INTEGER PRIMARY KEY, DimensionCode VARCHAR(20), DimensionDataCode VARCHAR(20));
-- The reports an account code is listed on, by category and sub category (ReportDefinition and ReportSubCategory are read only here).
CREATE TABLE care.ReportDefinition (ReportDefinitionUniq INTEGER PRIMARY KEY, ReportTitle VARCHAR(60));
CREATE TABLE care.LegReportDefinition (LegReportDefinitionUniq INTEGER PRIMARY KEY, ReportDefinitionUniq VARCHAR(10));
CREATE TABLE care.ReportCategory (Id INTEGER PRIMARY KEY, Code VARCHAR(20));
CREATE TABLE care.ReportSubCategory (Id INTEGER PRIMARY KEY, ReportCategoryId INT, Code VARCHAR(20));
CREATE TABLE care.LegAccountCodeReportCategories (LegAccountCodeReportCategoriesUniq INTEGER PRIMARY KEY, AccountCode VARCHAR(20), ReportTitle VARCHAR(60), CategoryCode VARCHAR(20), SubCategoryCode VARCHAR(20));

-- The lookups of the writebacks' DbEnum columns: a column's stored values (an int, or a character
-- value) and their descriptions. The Person gender lookup is the one SetGenderBase reads.
CREATE TEMP TABLE Lookup (TableName VARCHAR(60), ColumnName VARCHAR(60), IntValue INT, CharValue VARCHAR(10), Description VARCHAR(60), SortOrder INT);
INSERT INTO Lookup VALUES
    ('HrmPosition', 'FullPart', 1, NULL, 'Full Time', 1),
    ('HrmPosition', 'FullPart', 2, NULL, 'Part Time', 2),
    ('HrmPosition', 'PermCasual', 1, NULL, 'Permanent', 1),
    ('HrmPosition', 'PermCasual', 2, NULL, 'Casual', 2),
    ('AstAsset', 'FlagManualRate', 0, NULL, 'No', 1),
    ('AstAsset', 'FlagManualRate', 1, NULL, 'Yes', 2),
    ('BndAccomAgreement', 'HasHardship', 0, NULL, 'No', 1),
    ('BndAccomAgreement', 'HasHardship', 1, NULL, 'Yes', 2),
    ('BndBondAgreement', 'BondType', 0, NULL, 'Lump Sum', 1),
    ('BndBondAgreement', 'BondType', 1, NULL, 'Periodic', 2),
    ('BndBondAgreement', 'PeriodicPaymentInterval', 0, NULL, 'Monthly', 1),
    ('BndBondAgreement', 'PeriodicPaymentInterval', 1, NULL, 'Fortnightly', 2),
    ('BndBondAgreement', 'PostInterestFlag', 0, NULL, 'No', 1),
    ('BndBondAgreement', 'PostInterestFlag', 1, NULL, 'Yes', 2),
    ('BndBondAgreement', 'PayDue', 0, NULL, 'In Advance', 1),
    ('BndBondAgreement', 'PayDue', 1, NULL, 'In Arrears', 2),
    ('BndBondAgreement', 'RefundType', 0, NULL, 'Lump Sum', 1),
    ('BndBondAgreement', 'RefundType', 1, NULL, 'Instalments', 2),
    ('BndLumpSumPayment', 'PaymentMethod', 0, NULL, 'Cash', 1),
    ('BndLumpSumPayment', 'PaymentMethod', 1, NULL, 'Credit Card', 2),
    ('BndLumpSumPayment', 'PaymentMethod', 2, NULL, 'Cheque', 3),
    ('BndLumpSumPayment', 'CreditCardTransaction', 0, NULL, 'Visa', 1),
    ('BndLumpSumPayment', 'CreditCardTransaction', 1, NULL, 'MasterCard', 2),
    ('Operator', 'LogonPermission', 0, NULL, 'Allowed', 1),
    ('Operator', 'LogonPermission', 1, NULL, 'Not Allowed', 2),
    ('PersonRelationship', 'NextOfKin', 0, NULL, 'No', 1),
    ('PersonRelationship', 'NextOfKin', 1, NULL, 'Yes', 2),
    ('PersonPoliceCheck', 'PoliceCheckAuthority', 0, NULL, 'State Police', 1),
    ('PersonPoliceCheck', 'PoliceCheckAuthority', 1, NULL, 'Federal Police', 2),
    ('PersonPoliceCheck', 'PoliceCheckCompleted', 0, NULL, 'No', 1),
    ('PersonPoliceCheck', 'PoliceCheckCompleted', 1, NULL, 'Yes', 2),
    ('PersonPoliceCheck', 'ClearanceLevel', 0, NULL, 'None', 1),
    ('PersonPoliceCheck', 'ClearanceLevel', 1, NULL, 'Cleared', 2),
    ('CrdSupplier', 'DummySupplier', 0, NULL, 'No', 1),
    ('CrdSupplier', 'DummySupplier', 1, NULL, 'Yes', 2),
    ('CrdSupplier', 'TermsOrigin', 0, NULL, 'Invoice Date', 1),
    ('CrdSupplier', 'TermsOrigin', 1, NULL, 'End of Month', 2),
    ('CrdSupplier', 'PayType', 0, NULL, 'Cheque', 1),
    ('CrdSupplier', 'PayType', 1, NULL, 'Direct Credit', 2),
    ('CrdSupplier', 'DDTType', 0, NULL, 'Normal', 1),
    ('CrdSupplier', 'DDTType', 1, NULL, 'Priority', 2),
    ('CrdSupplier', 'CheckInvoice', 0, NULL, 'No', 1),
    ('CrdSupplier', 'CheckInvoice', 1, NULL, 'Yes', 2),
    ('CrdSupplier', 'AdviceType', 0, NULL, 'None', 1),
    ('CrdSupplier', 'AdviceType', 1, NULL, 'Email', 2),
    ('CrdAnalysis', 'SkipDissection', 0, NULL, 'No', 1),
    ('CrdAnalysis', 'SkipDissection', 1, NULL, 'Yes', 2),
    ('CrdStandJournal', 'PeriodType', 0, NULL, 'Monthly', 1),
    ('CrdStandJournal', 'PeriodType', 1, NULL, 'Weekly', 2),
    ('CrdStandJournal', 'Paid', 0, NULL, 'No', 1),
    ('CrdStandJournal', 'Paid', 1, NULL, 'Yes', 2),
    ('CrdStandJournal', 'IsRCTI', 0, NULL, 'No', 1),
    ('CrdStandJournal', 'IsRCTI', 1, NULL, 'Yes', 2),
    ('CrdStandJournalEntry', 'Status', 0, NULL, 'Active', 1),
    ('CrdStandJournalEntry', 'Status', 1, NULL, 'Inactive', 2),
    ('PayEmployeeClass', 'ExpTypeFlag', 0, NULL, 'None', 0),
    ('PayEmployeeClass', 'ExpTypeFlag', 1, NULL, 'Age', 1),
    ('PayEmployeeClass', 'ExpTypeFlag', 2, NULL, 'Experience', 2),
    ('PayClassificationLeave', 'FulltimeFlag', 0, NULL, 'No', 0),
    ('PayClassificationLeave', 'FulltimeFlag', 1, NULL, 'Yes', 1),
    ('PayClassificationLeave', 'ParttimeFlag', 0, NULL, 'No', 0),
    ('PayClassificationLeave', 'ParttimeFlag', 1, NULL, 'Yes', 1),
    ('PayClassificationLeave', 'CasualFlag', 0, NULL, 'No', 0),
    ('PayClassificationLeave', 'CasualFlag', 1, NULL, 'Yes', 1),
    ('PayClassificationLeave', 'ContractFlag', 0, NULL, 'No', 0),
    ('PayClassificationLeave', 'ContractFlag', 1, NULL, 'Yes', 1),
    ('PayEmployee', 'TerminationReason', 1, NULL, 'Voluntary cessation', 1),
    ('PayEmployee', 'TerminationReason', 2, NULL, 'Ill health', 2),
    ('PayEmployee', 'TerminationReason', 3, NULL, 'Deceased', 3),
    ('PayEmployee', 'TerminationReason', 4, NULL, 'Redundancy', 4),
    ('PayEmployee', 'TerminationReason', 5, NULL, 'Dismissal', 5),
    ('PayEmployee', 'TerminationReason', 6, NULL, 'Contract cessation', 6),
    ('PayEmployee', 'TerminationReason', 7, NULL, 'Transfer', 7),
    ('PayEmployee', 'RoundingFlag', 0, NULL, 'No', 1),
    ('PayEmployee', 'RoundingFlag', 1, NULL, 'Yes', 2),
    ('PayEmployee', 'Report1FBType', 0, NULL, 'Amount', 1),
    ('PayEmployee', 'Report1FBType', 1, NULL, 'Percentage', 2),
    ('PayEmployee', 'Report1FBSuper', 0, NULL, 'No', 1),
    ('PayEmployee', 'Report1FBSuper', 1, NULL, 'Yes', 2),
    ('PayEmployee', 'Report1FBGross', 0, NULL, 'No', 1),
    ('PayEmployee', 'Report1FBGross', 1, NULL, 'Yes', 2),
    ('PayEmployee', 'Report1FBUnits', 0, NULL, 'Per Pay', 1),
    ('PayEmployee', 'Report1FBUnits', 1, NULL, 'Per Year', 2),
    ('PayEmployee', 'Report1FBIgnore', 0, NULL, 'No', 1),
    ('PayEmployee', 'Report1FBIgnore', 1, NULL, 'Yes', 2),
    ('PayEmployee', 'Report2FBType', 0, NULL, 'Amount', 1),
    ('PayEmployee', 'Report2FBType', 1, NULL, 'Percentage', 2),
    ('PayEmployee', 'Report2FBSuper', 0, NULL, 'No', 1),
    ('PayEmployee', 'Report2FBSuper', 1, NULL, 'Yes', 2),
    ('PayEmployee', 'Report2FBGross', 0, NULL, 'No', 1),
    ('PayEmployee', 'Report2FBGross', 1, NULL, 'Yes', 2),
    ('PayEmployee', 'Report2FBUnits', 0, NULL, 'Per Pay', 1),
    ('PayEmployee', 'Report2FBUnits', 1, NULL, 'Per Year', 2),
    ('PayEmployee', 'Report2FBIgnore', 0, NULL, 'No', 1),
    ('PayEmployee', 'Report2FBIgnore', 1, NULL, 'Yes', 2),
    ('PayEmployee', 'Exclude1FBType', 0, NULL, 'Amount', 1),
    ('PayEmployee', 'Exclude1FBType', 1, NULL, 'Percentage', 2),
    ('PayEmployee', 'Exclude1FBSuper', 0, NULL, 'No', 1),
    ('PayEmployee', 'Exclude1FBSuper', 1, NULL, 'Yes', 2),
    ('PayEmployee', 'Exclude1FBGross', 0, NULL, 'No', 1),
    ('PayEmployee', 'Exclude1FBGross', 1, NULL, 'Yes', 2),
    ('PayEmployee', 'Exclude1FBUnits', 0, NULL, 'Per Pay', 1),
    ('PayEmployee', 'Exclude1FBUnits', 1, NULL, 'Per Year', 2),
    ('PayEmployee', 'Exclude1FBIgnore', 0, NULL, 'No', 1),
    ('PayEmployee', 'Exclude1FBIgnore', 1, NULL, 'Yes', 2),
    ('PayEmployee', 'Exclude2FBType', 0, NULL, 'Amount', 1),
    ('PayEmployee', 'Exclude2FBType', 1, NULL, 'Percentage', 2),
    ('PayEmployee', 'Exclude2FBSuper', 0, NULL, 'No', 1),
    ('PayEmployee', 'Exclude2FBSuper', 1, NULL, 'Yes', 2),
    ('PayEmployee', 'Exclude2FBGross', 0, NULL, 'No', 1),
    ('PayEmployee', 'Exclude2FBGross', 1, NULL, 'Yes', 2),
    ('PayEmployee', 'Exclude2FBUnits', 0, NULL, 'Per Pay', 1),
    ('PayEmployee', 'Exclude2FBUnits', 1, NULL, 'Per Year', 2),
    ('PayEmployee', 'Exclude2FBIgnore', 0, NULL, 'No', 1),
    ('PayEmployee', 'Exclude2FBIgnore', 1, NULL, 'Yes', 2),
    ('PayEmployee', 'ModuleFBType', 0, NULL, 'Amount', 1),
    ('PayEmployee', 'ModuleFBType', 1, NULL, 'Percentage', 2),
    ('PayEmployee', 'ModuleFBSuper', 0, NULL, 'No', 1),
    ('PayEmployee', 'ModuleFBSuper', 1, NULL, 'Yes', 2),
    ('PayEmployee', 'ModuleFBGross', 0, NULL, 'No', 1),
    ('PayEmployee', 'ModuleFBGross', 1, NULL, 'Yes', 2),
    ('PayEmployee', 'ModuleFBUnits', 0, NULL, 'Per Pay', 1),
    ('PayEmployee', 'ModuleFBUnits', 1, NULL, 'Per Year', 2),
    ('PayEmployee', 'ModuleFBIgnore', 0, NULL, 'No', 1),
    ('PayEmployee', 'ModuleFBIgnore', 1, NULL, 'Yes', 2),
    ('PayEmployee', 'RemitFBType', 0, NULL, 'Amount', 1),
    ('PayEmployee', 'RemitFBType', 1, NULL, 'Percentage', 2),
    ('PayEmployee', 'RemitFBUnits', 0, NULL, 'Per Pay', 1),
    ('PayEmployee', 'RemitFBUnits', 1, NULL, 'Per Year', 2),
    ('PayEmployee', 'StdPay', 0, NULL, 'No', 1),
    ('PayEmployee', 'StdPay', 1, NULL, 'Yes', 2),
    ('PayEmployee', 'IgnoreFlag', 0, NULL, 'No', 1),
    ('PayEmployee', 'IgnoreFlag', 1, NULL, 'Yes', 2),
    ('PayEmployeeClass', 'LeaveAccrualFlag', 0, NULL, 'No', 1),
    ('PayEmployeeClass', 'LeaveAccrualFlag', 1, NULL, 'Yes', 2),
    ('PayEmployeeClass', 'EmpTypeFlag', 0, NULL, 'Full Time', 1),
    ('PayEmployeeClass', 'EmpTypeFlag', 1, NULL, 'Part Time', 2),
    ('PayEmployeeClass', 'EmpTypeFlag', 2, NULL, 'Casual', 3),
    ('PayEmployeeClass', 'EmpTypeFlag', 3, NULL, 'Contract', 4),
    ('PayEmployeeClass', 'CasualTerm', 0, NULL, 'No', 1),
    ('PayEmployeeClass', 'CasualTerm', 1, NULL, 'Yes', 2),
    ('PayEmployeeBank', 'PaymentTypeFlag', 0, NULL, 'Cheque', 1),
    ('PayEmployeeBank', 'PaymentTypeFlag', 1, NULL, 'Direct Credit', 2),
    ('PayEmployeeBank', 'PaymentUnitFlag', 0, NULL, 'Amount', 1),
    ('PayEmployeeBank', 'PaymentUnitFlag', 1, NULL, 'Percentage', 2),
    ('PayEmployeeBank', 'PeriodTypeFlag', 0, NULL, 'Every Pay', 1),
    ('PayEmployeeBank', 'PeriodTypeFlag', 1, NULL, 'Once', 2),
    ('PayEmployeeBank', 'IgnoreFlag', 0, NULL, 'No', 1),
    ('PayEmployeeBank', 'IgnoreFlag', 1, NULL, 'Yes', 2),
    ('PayClassification', 'CostingRuleFlag', 0, NULL, 'Standard', 1),
    ('PayClassification', 'CostingRuleFlag', 1, NULL, 'Penalty', 2),
    ('PayClassification', 'SelectorFlag', 0, NULL, 'No', 1),
    ('PayClassification', 'SelectorFlag', 1, NULL, 'Yes', 2),
    ('PayEmpClassPayitem', 'RateFlag', 0, NULL, 'No', 1),
    ('PayEmpClassPayitem', 'RateFlag', 1, NULL, 'Yes', 2),
    ('PayEmpClassPayitem', 'RosFlag', 0, NULL, 'No', 1),
    ('PayEmpClassPayitem', 'RosFlag', 1, NULL, 'Yes', 2),
    ('PaySuperfund', 'TransferFormat', 0, NULL, 'None', 1),
    ('PaySuperfund', 'TransferFormat', 1, NULL, 'MDI', 2),
    ('PayAgeExpTable', 'TypeFlag', 0, NULL, 'Age', 1),
    ('PayAgeExpTable', 'TypeFlag', 1, NULL, 'Experience', 2),
    ('CshTransactionType', 'TransactionType', 0, NULL, 'Receipt', 1),
    ('CshTransactionType', 'TransactionType', 1, NULL, 'Payment', 2),
    ('CshTransactionType', 'ResidentAccountType', 0, NULL, 'No', 1),
    ('CshTransactionType', 'ResidentAccountType', 1, NULL, 'Yes', 2),
    ('CshTransactionType', 'PrintReceipt', 0, NULL, 'No', 1),
    ('CshTransactionType', 'PrintReceipt', 1, NULL, 'Yes', 2),
    ('ResResident', 'TransFromChange', 0, NULL, 'No', 1),
    ('ResResident', 'TransFromChange', 1, NULL, 'Yes', 2),
    ('ResResidentAHEntOxy', 'EnteralOxygen', 1, NULL, 'Enteral feeding', 1),
    ('ResResidentAHEntOxy', 'EnteralOxygen', 2, NULL, 'Oxygen', 2),
    ('ResResidentAccomHist_All', 'POWFlag', 0, NULL, 'No', 1),
    ('ResResidentAccomHist_All', 'POWFlag', 1, NULL, 'Yes', 2),
    ('ResResidentAHRCS_All', 'PensionStatus', 0, NULL, 'Non-pensioner', 1),
    ('ResResidentAHRCS_All', 'PensionStatus', 1, NULL, 'Pensioner', 2),
    ('ResAccommodation', 'PeriodType', 0, NULL, 'Daily', 1),
    ('ResAccommodation', 'PeriodType', 1, NULL, 'Weekly', 2),
    ('ResAccommodation', 'PeriodType', 2, NULL, 'Monthly', 3),
    ('ResBillingRate', 'ChargeLeave', 0, NULL, 'Away - no charge', 1),
    ('ResBillingRate', 'ChargeLeave', 1, NULL, 'Away - charge', 2),
    ('ResStandingJournal', 'JournalSign', 1, NULL, 'Debit', 1),
    ('ResStandingJournal', 'JournalSign', -1, NULL, 'Credit', 2),
    ('ResResident', 'TransToChange', 0, NULL, 'No', 1),
    ('ResResident', 'TransToChange', 1, NULL, 'Yes', 2),
    ('ResResident', 'TransFromBank', 0, NULL, 'No', 1),
    ('ResResident', 'TransFromBank', 1, NULL, 'Yes', 2),
    ('ResResident', 'TransToBank', 0, NULL, 'No', 1),
    ('ResResident', 'TransToBank', 1, NULL, 'Yes', 2),
    ('ResResident', 'TransToCash', 0, NULL, 'No', 1),
    ('ResResident', 'TransToCash', 1, NULL, 'Yes', 2),
    ('ResResident', 'TransBetweenAccoms', 0, NULL, 'No', 1),
    ('ResResident', 'TransBetweenAccoms', 1, NULL, 'Yes', 2),
    ('ResResident_Basic', 'TransFromChange', 0, NULL, 'No', 1),
    ('ResResident_Basic', 'TransFromChange', 1, NULL, 'Yes', 2),
    ('ResResident_Basic', 'TransToChange', 0, NULL, 'No', 1),
    ('ResResident_Basic', 'TransToChange', 1, NULL, 'Yes', 2),
    ('ResResident_Basic', 'TransFromBank', 0, NULL, 'No', 1),
    ('ResResident_Basic', 'TransFromBank', 1, NULL, 'Yes', 2),
    ('ResResident_Basic', 'TransToBank', 0, NULL, 'No', 1),
    ('ResResident_Basic', 'TransToBank', 1, NULL, 'Yes', 2),
    ('ResResident_Basic', 'TransToCash', 0, NULL, 'No', 1),
    ('ResResident_Basic', 'TransToCash', 1, NULL, 'Yes', 2),
    ('ResResident_Basic', 'TransBetweenAccoms', 0, NULL, 'No', 1),
    ('ResResident_Basic', 'TransBetweenAccoms', 1, NULL, 'Yes', 2),
    ('ResResident_Account', 'TransFromChange', 0, NULL, 'No', 1),
    ('ResResident_Account', 'TransFromChange', 1, NULL, 'Yes', 2),
    ('ResResident_Account', 'TransToChange', 0, NULL, 'No', 1),
    ('ResResident_Account', 'TransToChange', 1, NULL, 'Yes', 2),
    ('ResResident_Account', 'TransFromBank', 0, NULL, 'No', 1),
    ('ResResident_Account', 'TransFromBank', 1, NULL, 'Yes', 2),
    ('ResResident_Account', 'TransToBank', 0, NULL, 'No', 1),
    ('ResResident_Account', 'TransToBank', 1, NULL, 'Yes', 2),
    ('ResResident_Account', 'TransToCash', 0, NULL, 'No', 1),
    ('ResResident_Account', 'TransToCash', 1, NULL, 'Yes', 2),
    ('ResResident_Account', 'TransBetweenAccoms', 0, NULL, 'No', 1),
    ('ResResident_Account', 'TransBetweenAccoms', 1, NULL, 'Yes', 2),
    ('ResResidentAccomHist', 'POWFlag', 0, NULL, 'No', 1),
    ('ResResidentAccomHist', 'POWFlag', 1, NULL, 'Yes', 2),
    ('ResResidentAccomHist', 'RespiteFlag', 0, NULL, 'No', 1),
    ('ResResidentAccomHist', 'RespiteFlag', 1, NULL, 'Yes', 2),
    ('ResResidentAccomHist', 'GovtDept', 0, NULL, 'No', 1),
    ('ResResidentAccomHist', 'GovtDept', 1, NULL, 'Yes', 2),
    ('ResResidentAccomHist', 'FinanciallyAssessed', 0, NULL, 'No', 1),
    ('ResResidentAccomHist', 'FinanciallyAssessed', 1, NULL, 'Yes', 2),
    ('ResResidentAccomHist', 'PostMarch2008Entry', 0, NULL, 'No', 1),
    ('ResResidentAccomHist', 'PostMarch2008Entry', 1, NULL, 'Yes', 2),
    ('ResResidentAccomHist', 'PalliativeOnEntry', 0, NULL, 'No', 1),
    ('ResResidentAccomHist', 'PalliativeOnEntry', 1, NULL, 'Yes', 2),
    ('ResResidentAccomHist', 'NsafBeenSighted', 0, NULL, 'No', 1),
    ('ResResidentAccomHist', 'NsafBeenSighted', 1, NULL, 'Yes', 2),
    ('ResResidentAccomHist', 'ACATStatus', 0, NULL, 'Not assessed', 1),
    ('ResResidentAccomHist', 'ACATStatus', 1, NULL, 'Assessed', 2),
    ('ResResidentAccomHist_All', 'RespiteFlag', 0, NULL, 'No', 1),
    ('ResResidentAccomHist_All', 'RespiteFlag', 1, NULL, 'Yes', 2),
    ('ResResidentAccomHist_All', 'GovtDept', 0, NULL, 'No', 1),
    ('ResResidentAccomHist_All', 'GovtDept', 1, NULL, 'Yes', 2),
    ('ResResidentAccomHist_All', 'FinanciallyAssessed', 0, NULL, 'No', 1),
    ('ResResidentAccomHist_All', 'FinanciallyAssessed', 1, NULL, 'Yes', 2),
    ('ResResidentAccomHist_All', 'PostMarch2008Entry', 0, NULL, 'No', 1),
    ('ResResidentAccomHist_All', 'PostMarch2008Entry', 1, NULL, 'Yes', 2),
    ('ResResidentAccomHist_All', 'ACATStatus', 0, NULL, 'Not assessed', 1),
    ('ResResidentAccomHist_All', 'ACATStatus', 1, NULL, 'Assessed', 2),
    ('ResResidentAccomHist', 'AdmissionPeriod', 0, NULL, 'Pre March 2008', 1),
    ('ResResidentAccomHist', 'AdmissionPeriod', 1, NULL, 'Post March 2008', 2),
    ('ResResidentAccomHist', 'AdmissionPeriod', 2, NULL, 'Post July 2014', 3),
    ('ResResidentAccomHist_Basic', 'AdmissionPeriod', 0, NULL, 'Pre March 2008', 1),
    ('ResResidentAccomHist_Basic', 'AdmissionPeriod', 1, NULL, 'Post March 2008', 2),
    ('ResResidentAccomHist_Basic', 'AdmissionPeriod', 2, NULL, 'Post July 2014', 3),
    ('ResResidentAHRCS', 'HardshipClass', 0, NULL, 'None', 1),
    ('ResResidentAHRCS', 'HardshipClass', 1, NULL, 'Hardship', 2),
    ('ResResidentAHRCS', 'AssetStatus', 0, NULL, 'None', 1),
    ('ResResidentAHRCS', 'AssetStatus', 1, NULL, 'Assisted', 2),
    ('ResResidentAHRCS', 'AssetStatus', 2, NULL, 'Concessional', 3),
    ('ResResidentAHRCS', 'AssetStatus', 3, NULL, 'Transitional', 4),
    ('ResResidentAHRCS', 'BasicDailyFeeType', 0, NULL, 'Standard', 1),
    ('ResResidentAHRCS', 'BasicDailyFeeType', 1, NULL, 'Non-standard', 2),
    ('ResResidentAHRCS', 'BasicDailyFeeType', 2, NULL, 'Phased', 3),
    ('ResResidentAHRCS', 'BasicDailyFeeType', 3, NULL, 'Protected', 4),
    ('ResResidentAHRCS', 'ACFIA', 0, NULL, 'Nil', 1),
    ('ResResidentAHRCS', 'ACFIA', 1, NULL, 'Low', 2),
    ('ResResidentAHRCS', 'ACFIA', 2, NULL, 'Medium', 3),
    ('ResResidentAHRCS', 'ACFIA', 3, NULL, 'High', 4),
    ('ResResidentAHRCS', 'ACFIB', 0, NULL, 'Nil', 1),
    ('ResResidentAHRCS', 'ACFIB', 1, NULL, 'Low', 2),
    ('ResResidentAHRCS', 'ACFIB', 2, NULL, 'Medium', 3),
    ('ResResidentAHRCS', 'ACFIB', 3, NULL, 'High', 4),
    ('ResResidentAHRCS', 'ACFIC', 0, NULL, 'Nil', 1),
    ('ResResidentAHRCS', 'ACFIC', 1, NULL, 'Low', 2),
    ('ResResidentAHRCS', 'ACFIC', 2, NULL, 'Medium', 3),
    ('ResResidentAHRCS', 'ACFIC', 3, NULL, 'High', 4),
    ('ResResidentAHRCS', 'AcfiA', 0, NULL, 'Nil', 1),
    ('ResResidentAHRCS', 'AcfiA', 1, NULL, 'Low', 2),
    ('ResResidentAHRCS', 'AcfiA', 2, NULL, 'Medium', 3),
    ('ResResidentAHRCS', 'AcfiA', 3, NULL, 'High', 4),
    ('ResResidentAHRCS', 'AcfiB', 0, NULL, 'Nil', 1),
    ('ResResidentAHRCS', 'AcfiB', 1, NULL, 'Low', 2),
    ('ResResidentAHRCS', 'AcfiB', 2, NULL, 'Medium', 3),
    ('ResResidentAHRCS', 'AcfiB', 3, NULL, 'High', 4),
    ('ResResidentAHRCS', 'AcfiC', 0, NULL, 'Nil', 1),
    ('ResResidentAHRCS', 'AcfiC', 1, NULL, 'Low', 2),
    ('ResResidentAHRCS', 'AcfiC', 2, NULL, 'Medium', 3),
    ('ResResidentAHRCS', 'AcfiC', 3, NULL, 'High', 4),
    ('ResResidentAHRCS', 'SubsidyCalculationMethod', 0, NULL, 'None', 1),
    ('ResResidentAHRCS', 'SubsidyCalculationMethod', 1, NULL, 'Hostel', 2),
    ('ResResidentAHRCS', 'SubsidyCalculationMethod', 2, NULL, 'Nursing', 3),
    ('ResResidentAHRCS', 'SubsidyCalculationMethod', 3, NULL, 'ACFI', 4),
    ('ResResidentAHRCS_All', 'HardshipClass', 0, NULL, 'None', 1),
    ('ResResidentAHRCS_All', 'HardshipClass', 1, NULL, 'Hardship', 2),
    ('ResResidentAHRCS_All', 'AssetStatus', 0, NULL, 'None', 1),
    ('ResResidentAHRCS_All', 'AssetStatus', 1, NULL, 'Assisted', 2),
    ('ResResidentAHRCS_All', 'AssetStatus', 2, NULL, 'Concessional', 3),
    ('ResResidentAHRCS_All', 'AssetStatus', 3, NULL, 'Transitional', 4),
    ('ResResidentAHRCS_All', 'BasicDailyFeeType', 0, NULL, 'Standard', 1),
    ('ResResidentAHRCS_All', 'BasicDailyFeeType', 1, NULL, 'Non-standard', 2),
    ('ResResidentAHRCS_All', 'BasicDailyFeeType', 2, NULL, 'Phased', 3),
    ('ResResidentAHRCS_All', 'BasicDailyFeeType', 3, NULL, 'Protected', 4),
    ('ResResidentAHRCS_All', 'ACFIA', 0, NULL, 'Nil', 1),
    ('ResResidentAHRCS_All', 'ACFIA', 1, NULL, 'Low', 2),
    ('ResResidentAHRCS_All', 'ACFIA', 2, NULL, 'Medium', 3),
    ('ResResidentAHRCS_All', 'ACFIA', 3, NULL, 'High', 4),
    ('ResResidentAHRCS_All', 'ACFIB', 0, NULL, 'Nil', 1),
    ('ResResidentAHRCS_All', 'ACFIB', 1, NULL, 'Low', 2),
    ('ResResidentAHRCS_All', 'ACFIB', 2, NULL, 'Medium', 3),
    ('ResResidentAHRCS_All', 'ACFIB', 3, NULL, 'High', 4),
    ('ResResidentAHRCS_All', 'ACFIC', 0, NULL, 'Nil', 1),
    ('ResResidentAHRCS_All', 'ACFIC', 1, NULL, 'Low', 2),
    ('ResResidentAHRCS_All', 'ACFIC', 2, NULL, 'Medium', 3),
    ('ResResidentAHRCS_All', 'ACFIC', 3, NULL, 'High', 4),
    ('ResResidentAHRCS_All', 'SubsidyCalculationMethod', 0, NULL, 'None', 1),
    ('ResResidentAHRCS_All', 'SubsidyCalculationMethod', 1, NULL, 'Hostel', 2),
    ('ResResidentAHRCS_All', 'SubsidyCalculationMethod', 2, NULL, 'Nursing', 3),
    ('ResResidentAHRCS_All', 'SubsidyCalculationMethod', 3, NULL, 'ACFI', 4),
    ('ResResidentAHRCS', 'PensionStatus', 0, NULL, 'Non-pensioner', 1),
    ('ResResidentAHRCS', 'PensionStatus', 1, NULL, 'Pensioner', 2),
    ('ResResidentAHRCS', 'AcfiAssessed', 0, NULL, 'No', 1),
    ('ResResidentAHRCS', 'AcfiAssessed', 1, NULL, 'Yes', 2),
    ('ResResidentAHRCS', 'DementiaSupplement', 0, NULL, 'No', 1),
    ('ResResidentAHRCS', 'DementiaSupplement', 1, NULL, 'Yes', 2),
    ('ResResidentAHRCS', 'VeteransSupplement', 0, NULL, 'No', 1),
    ('ResResidentAHRCS', 'VeteransSupplement', 1, NULL, 'Yes', 2),
    ('ResResidentAHRCS', 'BdfSupplement', 0, NULL, 'No', 1),
    ('ResResidentAHRCS', 'BdfSupplement', 1, NULL, 'Yes', 2),
    ('ResResidentAHRCS', 'ReduceFeeByHardship', 0, NULL, 'No', 1),
    ('ResResidentAHRCS', 'ReduceFeeByHardship', 1, NULL, 'Yes', 2),
    ('ResResidentAHRCS', 'GrandparentedFeeRule', 0, NULL, 'No', 1),
    ('ResResidentAHRCS', 'GrandparentedFeeRule', 1, NULL, 'Yes', 2),
    ('ResResidentAHRCS', 'IncreaseExtraServiceRate', 0, NULL, 'No', 1),
    ('ResResidentAHRCS', 'IncreaseExtraServiceRate', 1, NULL, 'Yes', 2),
    ('ResResidentAHRCS', 'DapChargeToDeposit', 0, NULL, 'No', 1),
    ('ResResidentAHRCS', 'DapChargeToDeposit', 1, NULL, 'Yes', 2),
    ('ResResidentAHRCS', 'DapChargeInterest', 0, NULL, 'No', 1),
    ('ResResidentAHRCS', 'DapChargeInterest', 1, NULL, 'Yes', 2),
    ('ResResidentAHRCS', 'BdcfChargeToDeposit', 0, NULL, 'No', 1),
    ('ResResidentAHRCS', 'BdcfChargeToDeposit', 1, NULL, 'Yes', 2),
    ('ResResidentAHRCS', 'BcdfChargeInterest', 0, NULL, 'No', 1),
    ('ResResidentAHRCS', 'BcdfChargeInterest', 1, NULL, 'Yes', 2),
    ('ResResidentAHRCS', 'MeanTestedChargeToDeposit', 0, NULL, 'No', 1),
    ('ResResidentAHRCS', 'MeanTestedChargeToDeposit', 1, NULL, 'Yes', 2),
    ('ResResidentAHRCS', 'MeanTestedChargeInterest', 0, NULL, 'No', 1),
    ('ResResidentAHRCS', 'MeanTestedChargeInterest', 1, NULL, 'Yes', 2),
    ('ResResidentAHRCS', 'ExServChargeToDeposit', 0, NULL, 'No', 1),
    ('ResResidentAHRCS', 'ExServChargeToDeposit', 1, NULL, 'Yes', 2),
    ('ResResidentAHRCS', 'ExServChargeInterest', 0, NULL, 'No', 1),
    ('ResResidentAHRCS', 'ExServChargeInterest', 1, NULL, 'Yes', 2),
    ('ResResidentAHRCS', 'CompChargeToDeposit', 0, NULL, 'No', 1),
    ('ResResidentAHRCS', 'CompChargeToDeposit', 1, NULL, 'Yes', 2),
    ('ResResidentAHRCS', 'CompChargeInterest', 0, NULL, 'No', 1),
    ('ResResidentAHRCS', 'CompChargeInterest', 1, NULL, 'Yes', 2),
    ('ResResidentAHRCS', 'ExSocialChargeToDeposit', 0, NULL, 'No', 1),
    ('ResResidentAHRCS', 'ExSocialChargeToDeposit', 1, NULL, 'Yes', 2),
    ('ResResidentAHRCS', 'ExSocialChargeInterest', 0, NULL, 'No', 1),
    ('ResResidentAHRCS', 'ExSocialChargeInterest', 1, NULL, 'Yes', 2),
    ('ResResidentAHRCS', 'AnAccClassification', 0, NULL, 'None', 1),
    ('ResResidentAHRCS', 'AnAccClassification', 1, NULL, 'Class 1', 2),
    ('ResResidentAHRCS', 'AnAccClassification', 2, NULL, 'Class 2', 3),
    ('ResResidentAHRCS', 'AnAccClassification', 3, NULL, 'Class 3', 4),
    ('ResResidentAHRCS', 'AnAccClassification', 4, NULL, 'Class 4', 5),
    ('ResResidentAHRCS', 'AnAccClassification', 5, NULL, 'Class 5', 6),
    ('ResResidentAHRCS', 'AnAccClassification', 6, NULL, 'Class 6', 7),
    ('ResResidentAHRCS', 'AnAccClassification', 7, NULL, 'Class 7', 8),
    ('ResResidentAHRCS', 'AnAccClassification', 8, NULL, 'Class 8', 9),
    ('ResResidentAHRCS', 'AnAccClassification', 9, NULL, 'Class 9', 10),
    ('ResResidentAHRCS', 'AnAccClassification', 10, NULL, 'Class 10', 11),
    ('ResResidentAHRCS', 'AnAccClassification', 11, NULL, 'Class 11', 12),
    ('ResResidentAHRCS', 'AnAccClassification', 12, NULL, 'Class 12', 13),
    ('ResResidentAHRCS', 'AnAccClassification', 13, NULL, 'Class 13', 14),
    ('ResResidentAHRCS', 'BondRegPaymentPeriod', -1, NULL, 'None', 1),
    ('ResResidentAHRCS', 'BondRegPaymentPeriod', 0, NULL, 'Daily', 2),
    ('ResResidentAHRCS', 'BondRegPaymentPeriod', 1, NULL, 'Weekly', 3),
    ('ResResidentAHRCS', 'BondRegPaymentPeriod', 2, NULL, 'Monthly', 4),
    ('ResResidentAHRCS', 'DepositAgreementType', 0, NULL, 'None', 1),
    ('ResResidentAHRCS', 'DepositAgreementType', 1, NULL, 'Bond', 2),
    ('ResResidentAHRCS', 'DepositAgreementType', 2, NULL, 'Deposit', 3),
    ('ResResidentAHRCS', 'InterestChargedTo', 0, NULL, 'Resident', 1),
    ('ResResidentAHRCS', 'InterestChargedTo', 1, NULL, 'Deposit', 2),
    ('ResResidentAHRCS', 'InterestCalcOption', 0, NULL, 'No cap', 1),
    ('ResResidentAHRCS', 'InterestCalcOption', 1, NULL, 'Capped', 2),
    ('ResResidentAHRCS_Basic', 'DepositAgreementType', 0, NULL, 'None', 1),
    ('ResResidentAHRCS_Basic', 'DepositAgreementType', 1, NULL, 'Bond', 2),
    ('ResResidentAHRCS_Basic', 'DepositAgreementType', 2, NULL, 'Deposit', 3),
    ('ResResidentAHRCS_Basic', 'InterestChargedTo', 0, NULL, 'Resident', 1),
    ('ResResidentAHRCS_Basic', 'InterestChargedTo', 1, NULL, 'Deposit', 2),
    ('ResResidentAHRCS_Basic', 'InterestCalcOption', 0, NULL, 'No cap', 1),
    ('ResResidentAHRCS_Basic', 'InterestCalcOption', 1, NULL, 'Capped', 2),
    ('ResResidentAHLeave', 'LeaveType', 0, NULL, 'Social', 1),
    ('ResResidentAHLeave', 'LeaveType', 1, NULL, 'Hospital', 2),
    ('ResResidentAHLeave', 'LeaveType', 2, NULL, 'Pre-entry', 3),
    ('ResBillingRate', 'ChargePartial', 0, NULL, 'Charge all', 1),
    ('ResBillingRate', 'ChargePartial', 1, NULL, 'Charge partial', 2),
    ('ResBillingRate', 'PeriodType', 0, NULL, 'Daily', 1),
    ('ResBillingRate', 'PeriodType', 1, NULL, 'Weekly', 2),
    ('ResBillingRate', 'PeriodType', 2, NULL, 'Monthly', 3),
    ('ResTransType', 'CompanyLevelFlag', 0, NULL, 'Accommodation', 1),
    ('ResTransType', 'CompanyLevelFlag', 1, NULL, 'Centre', 2),
    ('ResTransType', 'ReceiptTransaction', 0, NULL, 'No', 1),
    ('ResTransType', 'ReceiptTransaction', 1, NULL, 'Yes', 2),
    ('ResStandingJournal', 'AccountType', 0, NULL, 'Fees', 1),
    ('ResStandingJournal', 'AccountType', 1, NULL, 'Trust', 2),
    ('ResAccommodationFeeType', 'FeeType', 0, NULL, 'Daily Accommodation Payment', 1),
    ('ResAccommodationFeeType', 'FeeType', 1, NULL, 'Basic Daily Care Fee', 2),
    ('ResAccommodationFeeType', 'FeeType', 2, NULL, 'Means Tested Care Fee', 3),
    ('ResAccommodationFeeType', 'FeeType', 3, NULL, 'Extra Service Fee', 4),
    ('ResAccommodationFeeType', 'FeeType', 4, NULL, 'Compensation', 5),
    ('ResAccommodationFeeType', 'FeeType', 5, NULL, 'Excess Social Leave', 6),
    ('PurInventory', 'GstStatus', 0, NULL, 'GST Free', 1),
    ('PurInventory', 'GstStatus', 1, NULL, 'GST Applies', 2),
    ('PurInventory', 'IsContractedPrice', 0, NULL, 'No', 1),
    ('PurInventory', 'IsContractedPrice', 1, NULL, 'Yes', 2),
    ('PurInventory', 'IsCapitalItem', 0, NULL, 'No', 1),
    ('PurInventory', 'IsCapitalItem', 1, NULL, 'Yes', 2),
    ('RosSecurityGroup', 'GlobalAccess', 0, NULL, 'No', 1),
    ('RosSecurityGroup', 'GlobalAccess', 1, NULL, 'Yes', 2),
    ('RosDayClass', 'ActiveFlag', 0, NULL, 'No', 1),
    ('RosDayClass', 'ActiveFlag', 1, NULL, 'Yes', 2),
    ('RosDayClass', 'CostingRule', 0, NULL, 'Standard', 1),
    ('RosDayClass', 'CostingRule', 1, NULL, 'Penalty', 2),
    ('RosRoster', 'RosterType', 0, NULL, 'Master', 1),
    ('RosRoster', 'RosterType', 1, NULL, 'Actual', 2),
    ('RosRosterGrid', 'InCharge', 0, NULL, 'No', 1),
    ('RosRosterGrid', 'InCharge', 1, NULL, 'Yes', 2),
    ('RosRosterGrid', 'WorkShift', 0, NULL, 'No', 1),
    ('RosRosterGrid', 'WorkShift', 1, NULL, 'Yes', 2),
    ('PlnClientNote', 'Urgency', 0, NULL, 'Normal', 1),
    ('PlnClientNote', 'Urgency', 1, NULL, 'Urgent', 2),
    ('TrdClientAccount', 'TermsOrigin', 0, NULL, 'Invoice Date', 1),
    ('TrdClientAccount', 'TermsOrigin', 1, NULL, 'End of Month', 2),
    ('TxGroupDtInvoice', 'TxInvoiceStatusId', 0, NULL, 'Draft', 1),
    ('TxGroupDtInvoice', 'TxInvoiceStatusId', 1, NULL, 'Posted', 2),
    ('TrdSaleType', 'OverrideSaleTypeCompanyType', 0, NULL, 'No', 1),
    ('TrdSaleType', 'OverrideSaleTypeCompanyType', 1, NULL, 'Yes', 2),
    ('LegAccountCode', 'AccountType', 0, NULL, 'Posting', 1),
    ('LegAccountCode', 'AccountType', 1, NULL, 'Totalling', 2),
    ('LegAccountCode', 'AccountType', 2, NULL, 'Heading', 3),
    ('LegAccountCode', 'AccountType', 3, NULL, 'Parent', 4),
    ('LegWorkfileGroup', 'GSTEntryMode', 0, NULL, 'Exclusive', 1),
    ('LegWorkfileGroup', 'GSTEntryMode', 1, NULL, 'Inclusive', 2),
    ('AstAsset_NoValidation', 'FlagManualRate', 0, NULL, 'No', 1),
    ('AstAsset_NoValidation', 'FlagManualRate', 1, NULL, 'Yes', 2),
    ('AstAsset_NoValidation', 'Method', NULL, 'P', 'Prime Cost', 1),
    ('AstAsset_NoValidation', 'Method', NULL, 'D', 'Diminishing Value', 2),
    ('AstAsset_NoValidation', 'RateType', NULL, 'N', 'Normal', 1),
    ('AstAsset_NoValidation', 'RateType', NULL, 'A', 'Accelerated', 2),
    ('LegAccountCode', 'DefaultSign', 0, NULL, 'Debit', 1),
    ('LegAccountCode', 'DefaultSign', 1, NULL, 'Credit', 2),
    ('LegAccountCode', 'BankAccountType', 0, NULL, 'No', 1),
    ('LegAccountCode', 'BankAccountType', 1, NULL, 'Yes', 2),
    ('LegAccountCode', 'LinkToSameCompanyLevel', 0, NULL, 'No', 1),
    ('LegAccountCode', 'LinkToSameCompanyLevel', 1, NULL, 'Yes', 2),
    ('LegAccountCode', 'AccountLevel', 0, NULL, 'Posting or Parent', 1),
    ('LegAccountCode', 'AccountLevel', 1, NULL, 'Totalling or Heading', 2),
    ('LegAccountCode', 'BudgetStatus', 0, NULL, 'No', 1),
    ('LegAccountCode', 'BudgetStatus', 1, NULL, 'Yes', 2),
    ('LegAccountCode', 'LinkToCompanyLevel', 0, NULL, 'No', 1),
    ('LegAccountCode', 'LinkToCompanyLevel', 1, NULL, 'Yes', 2),
    ('LegAccountDimension', 'DataType', 0, NULL, 'No', 1),
    ('LegAccountDimension', 'DataType', 1, NULL, 'Yes', 2),
    ('LegAccountDimension', 'DimensionType', 0, NULL, 'No', 1),
    ('LegAccountDimension', 'DimensionType', 1, NULL, 'Yes', 2),
    ('LegAccountDimensionSetting', 'StandardMode', 0, NULL, 'No', 1),
    ('LegAccountDimensionSetting', 'StandardMode', 1, NULL, 'Yes', 2),
    ('LegAccountDimensionSetting', 'BalanceSheetDescMode', 0, NULL, 'No', 1),
    ('LegAccountDimensionSetting', 'BalanceSheetDescMode', 1, NULL, 'Yes', 2),
    ('LegAccountDimensionSetting', 'ProfitLossDescMode', 0, NULL, 'No', 1),
    ('LegAccountDimensionSetting', 'ProfitLossDescMode', 1, NULL, 'Yes', 2),
    ('TaxABNDetails', 'flagCash', 0, NULL, 'None', 1),
    ('TaxABNDetails', 'flagCash', 1, NULL, 'Cash', 2),
    ('TaxABNDetails', 'PeriodFlag', 0, NULL, 'None', 1),
    ('TaxABNDetails', 'PeriodFlagW', 0, NULL, 'None', 1),
    ('TaxABNDetails', 'fT4', 0, NULL, 'None', 1),
    ('AstAsset', 'Method', NULL, 'D', 'Diminishing Value', 2),
    ('AstAsset', 'Method', NULL, 'P', 'Prime Cost', 1),
    ('AstAsset', 'RateType', NULL, 'A', 'Accelerated', 2),
    ('AstAsset', 'RateType', NULL, 'N', 'Normal', 1),
    ('Suburb', 'Type', NULL, 'B', 'Post Office Box', 2),
    ('Suburb', 'Type', NULL, 'P', 'Physical', 1),
    ('Suburb', 'PostCodeBook', NULL, 'N', 'No', 2),
    ('Suburb', 'PostCodeBook', NULL, 'Y', 'Yes', 1),
    ('Person', 'Gender', NULL, 'F', 'Female', 2),
    ('Person', 'Gender', NULL, 'M', 'Male', 1),
    ('Person', 'Gender', NULL, 'U', 'Unknown', 3),
    ('PayEmployee', 'CessationCode', NULL, 'V', 'Voluntary cessation', 1),
    ('PayEmployee', 'CessationCode', NULL, 'I', 'Ill health', 2),
    ('PayEmployee', 'CessationCode', NULL, 'D', 'Deceased', 3),
    ('PayEmployee', 'CessationCode', NULL, 'R', 'Redundancy', 4),
    ('PayEmployee', 'CessationCode', NULL, 'F', 'Dismissal', 5),
    ('PayEmployee', 'CessationCode', NULL, 'C', 'Contract cessation', 6),
    ('PayEmployee', 'CessationCode', NULL, 'T', 'Transfer', 7),
    ('PayEmployee', 'IncomeStreamType', NULL, 'SAW', 'Salary and wages', 1),
    ('PayEmployee', 'IncomeStreamType', NULL, 'WHM', 'Working holiday maker', 2),
    ('PayEmployee', 'IncomeStreamType', NULL, 'SWP', 'Seasonal worker programme', 3),
    ('PayEmployee', 'IncomeStreamType', NULL, 'VOL', 'Voluntary agreement', 4);
INSERT INTO care.LookupName (TableName) SELECT DISTINCT TableName FROM Lookup;
INSERT INTO care.LookupColumn (LookupNameUniq, ColumnName)
    SELECT DISTINCT n.LookupNameUniq, l.ColumnName FROM Lookup l JOIN care.LookupName n ON n.TableName = l.TableName;
INSERT INTO care.LookupColumnValueInt
    SELECT c.LookupColumnUniq, l.IntValue, l.Description, l.SortOrder FROM Lookup l
    JOIN care.LookupName n ON n.TableName = l.TableName JOIN care.LookupColumn c ON c.LookupNameUniq = n.LookupNameUniq AND c.ColumnName = l.ColumnName
    WHERE l.CharValue IS NULL;
INSERT INTO care.LookupColumnValueChar
    SELECT c.LookupColumnUniq, l.CharValue, l.Description, l.SortOrder FROM Lookup l
    JOIN care.LookupName n ON n.TableName = l.TableName JOIN care.LookupColumn c ON c.LookupNameUniq = n.LookupNameUniq AND c.ColumnName = l.ColumnName
    WHERE l.CharValue IS NOT NULL;
DROP TABLE Lookup;
