/*
 * Each property getter builds a new DataChecker from four strings: the table or join to search,
 * the column the imported value is compared with, the message template, and a SQL fragment that
 * starts with AND. Nothing is cached, so every read returns a separate instance, and a caller can
 * adjust it without changing the catalogue. Several entries share a table and differ only in
 * column or condition, such as Suburb and PostCode, or LegAccount and its posting variants. Others
 * read tables whose names differ from the property, such as ServiceType, FundingBody and
 * DiscountRate. HrmPosition.FK returns one of these entries directly.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq.Expressions;
using CalreTix.Common;
using md.Types;
using md.Types.Writeback;
using static CalreTix.Common.Is;

namespace CalreTix.Writebacks {
    /// <summary>
    /// Catalogue of reference-table lookups used to check imported values. Each property returns a
    /// new DataChecker built from a table or join, the column the value must match, the error text,
    /// and an extra SQL condition appended to the lookup.
    /// </summary>
    static class ForeignKeys {
        /// <summary>
        /// In the error texts, &lt;value&gt; stands for the rejected value and &lt;pname&gt; for
        /// the property's name, so the generic "Unknown &lt;pname&gt;" form reports the field being
        /// imported.
        /// </summary>
        public static DataChecker AlternateIdentifierType        { get { return new DataChecker("AlternateIdentifierType" , "Description" , "Unknown Alternate Identifier Type '<value>'", "AND Visibility IN (3,4)"); } }
        /// <summary>
        /// The match column is GroupDescId, not a description column, so the imported value must be
        /// the group's id and not its display text.
        /// </summary>
        public static DataChecker AstGroupDesc                   { get { return new DataChecker("AstGroupDesc"            , "GroupDescId"  , "Unknown Asset Group Description '<value>'"  , ""); } }
        /// <summary>
        /// This uses the generic message, so the report names whichever property carried the bad
        /// value rather than a fixed label.
        /// </summary>
        public static DataChecker AddressType                    { get { return new DataChecker("AddressType"             , "AddressTypeId", "Unknown <pname> '<value>'"                  , ""); } }
        /// <summary>
        /// Country codes are compared with the Code column, and the message gives a fixed label
        /// instead of the property name.
        /// </summary>
        public static DataChecker CountryCode                    { get { return new DataChecker("CountryCode"             , "Code"         , "Unknown Country Code '<value>'"             , ""); } }
        /// <summary>
        /// The generic message lets any property that uses this checker report under its own name.
        /// </summary>
        public static DataChecker CSMSSiteCode                   { get { return new DataChecker("CSMSSiteCode"            , "Code"         , "Unknown <pname> '<value>'"                  , ""); } }
        public static DataChecker CrdDissection                  { get { return new DataChecker("CrdDissection"           , "Code"         , "Unknown Dissection Code '<value>'"          , ""); } }
        /// <summary>
        /// Positions match on PositionNr. HrmPosition.FK returns this same entry, so a check
        /// through that class compares against PositionNr as well.
        /// </summary>
        public static DataChecker HrmPosition                    { get { return new DataChecker("HrmPosition"             , "PositionNr"   , "Unknown Staff Position '<value>'"           , ""); } }
        /// <summary>
        /// Position levels match on the PositionLevelDescId column, so the imported code must be
        /// that id.
        /// </summary>
        public static DataChecker HrmPositionLevelDesc           { get { return new DataChecker("HrmPositionLevelDesc"    , "PositionLevelDescId"  , "Unknown Position Level '<value>'"   , ""); } }
        /// <summary>
        /// Position groups match on PositionGroupDescId.
        /// </summary>
        public static DataChecker HrmPositionGroupDesc           { get { return new DataChecker("HrmPositionGroupDesc"    , "PositionGroupDescId"  , "Unknown Position Group '<value>'"   , ""); } }
        /// <summary>
        /// Streams match on StreamDescId, and the message calls the field Stream.
        /// </summary>
        public static DataChecker HrmStreamDesc                  { get { return new DataChecker("HrmStreamDesc"           , "StreamDescId"         , "Unknown Stream '<value>'"           , ""); } }
        /// <summary>
        /// The message says only Status, so it does not say that the value was a position status.
        /// </summary>
        public static DataChecker HrmPositionStatusDesc          { get { return new DataChecker("HrmPositionStatusDesc"   , "PositionStatusDescId" , "Unknown Status '<value>'"           , ""); } }
        /// <summary>
        /// The column is spelled ASCODescId, with ASCO in capitals, while the table name uses
        /// HrmAscoDesc.
        /// </summary>
        public static DataChecker HrmAscoDesc                    { get { return new DataChecker("HrmAscoDesc"             , "ASCODescId"           , "Unknown Asco value '<value>'"       , ""); } }
        /// <summary>
        /// Profiles match on AssessProfileId. HrmPosition's AssessProfileCode field names this
        /// table in its FK attribute.
        /// </summary>
        public static DataChecker HrmAssessProfile               { get { return new DataChecker("HrmAssessProfile"        , "AssessProfileId"      , "Unknown Profile '<value>'"          , ""); } }
        /// <summary>
        /// Language types match on LanguageTypeId.
        /// </summary>
        public static DataChecker LanguageType                   { get { return new DataChecker("LanguageType"            , "LanguageTypeId"       , "Unknown Language Type '<value>'"    , ""); } }
        /// <summary>
        /// Language fluency matches on LanguageFluencyId in its own table, apart from LanguageType.
        /// </summary>
        public static DataChecker LanguageFluency                { get { return new DataChecker("LanguageFluency"         , "LanguageFluencyId"    , "Unknown Language Fluency '<value>'" , ""); } }
        /// <summary>
        /// LegAccount accepts any account type, while LegAccountPosting narrows the same lookup to
        /// AccountType 0.
        /// </summary>
        public static DataChecker LegAccount                     { get { return new DataChecker("LegAccount"              , "FullAccountCode"        , "Invalid Account Code '<value>'"   , ""); } }
        /// <summary>
        /// Same table, column and message as LegAccount; only the extra condition differs, so a
        /// code can pass one checker and fail the other.
        /// </summary>
        public static DataChecker LegAccountPosting              { get { return new DataChecker("LegAccount"              , "FullAccountCode"        , "Invalid Account Code '<value>'"   , "AND LegAccount.AccountType = 0"); } }
        /// <summary>
        /// Workfiles match on Code and report under the importing property's name.
        /// </summary>
        public static DataChecker LegWorkfile                    { get { return new DataChecker("LegWorkfile"             , "Code"         , "Unknown <pname> '<value>'"                  , ""); } }
        /// <summary>
        /// Plain Location matches on LocationId with no join. Unlike ServiceLocation, a location
        /// with no PurLocation or delivery address still passes here.
        /// </summary>
        public static DataChecker Location                       { get { return new DataChecker("Location"                , "LocationId"   , "Unknown Location '<value>'"                 , ""); } }
        /// <summary>
        /// Location types match on LocationTypeId.
        /// </summary>
        public static DataChecker LocationType                   { get { return new DataChecker("LocationType"            , "LocationTypeId" , "Unknown Location Type '<value>'"          , ""); } }
        /// <summary>
        /// Marital types match on MaritalTypeId and report under the property's name.
        /// </summary>
        public static DataChecker MaritalType                    { get { return new DataChecker("MaritalType"             , "MaritalTypeId", "Unknown <pname> '<value>'"                  , ""); } }
        /// <summary>
        /// Operators match on OperatorId.
        /// </summary>
        public static DataChecker Operator                       { get { return new DataChecker("Operator"                , "OperatorId"   , "Unknown Operator '<value>'"                 , ""); } }
        /// <summary>
        /// Organisations match on Code.
        /// </summary>
        public static DataChecker Organisation                   { get { return new DataChecker("Organisation"            , "Code"         , "Unknown Organisation '<value>'"             , ""); } }
        /// <summary>
        /// The message calls the value an Award rate, although the table is PayAward.
        /// </summary>
        public static DataChecker PayAward                       { get { return new DataChecker("PayAward"                , "Code"         , "Unknown Award rate '<value>'"               , ""); } }
        /// <summary>
        /// The message label Age/Exp includes a slash; it is plain text inside the template.
        /// </summary>
        public static DataChecker PayAgeExpTable                 { get { return new DataChecker("PayAgeExpTable"          , "Code"         , "Unknown Age/Exp '<value>'"                  , ""); } }
        /// <summary>
        /// Classifications match on Code.
        /// </summary>
        public static DataChecker PayClassification              { get { return new DataChecker("PayClassification"       , "Code"         , "Unknown Classification '<value>'"           , ""); } }
        /// <summary>
        /// Cost centre groups match on Code.
        /// </summary>
        public static DataChecker PayCostCentreGroup             { get { return new DataChecker("PayCostCentreGroup"      , "Code"         , "Unknown Cost Centre Group '<value>'"        , ""); } }
        /// <summary>
        /// Day types match on Code.
        /// </summary>
        public static DataChecker PayDayType                     { get { return new DataChecker("PayDayType"              , "Code"         , "Unknown Day Type '<value>'"                 , ""); } }
        /// <summary>
        /// Employment types match on Code.
        /// </summary>
        public static DataChecker PayEmploymentType              { get { return new DataChecker("PayEmploymentType"       , "Code"         , "Unknown Employment Type '<value>'"          , ""); } }
        /// <summary>
        /// This reads the PayExpenseLink table. The PayExpenseLink import class also makes Code its
        /// unique field, so a code imported there can satisfy this check.
        /// </summary>
        public static DataChecker PayExpenseLink                 { get { return new DataChecker("PayExpenseLink"          , "Code"         , "Unknown Expense Link '<value>'"             , ""); } }
        /// <summary>
        /// The table and property are both spelled PayGroupitem, with a lower-case i.
        /// </summary>
        public static DataChecker PayGroupitem                   { get { return new DataChecker("PayGroupitem"            , "Code"         , "Unknown Groupitem '<value>'"                , ""); } }
        /// <summary>
        /// Leave definitions match on Code.
        /// </summary>
        public static DataChecker PayLeaveDefinition             { get { return new DataChecker("PayLeaveDefinition"      , "Code"         , "Unknown Leave Definition '<value>'"         , ""); } }
        /// <summary>
        /// Leave types match on Code in a table separate from PayLeaveDefinition.
        /// </summary>
        public static DataChecker PayLeaveType                   { get { return new DataChecker("PayLeaveType"            , "Code"         , "Unknown Leave Type '<value>'"               , ""); } }
        /// <summary>
        /// Master events match on Code.
        /// </summary>
        public static DataChecker PayMasterEvent                 { get { return new DataChecker("PayMasterEvent"          , "Code"         , "Unknown Master Event '<value>'"             , ""); } }
        /// <summary>
        /// The property is spelled PayPayitem, but the table string is PayPayItem. The table string
        /// is what goes into the lookup.
        /// </summary>
        public static DataChecker PayPayitem                     { get { return new DataChecker("PayPayItem"              , "Code"         , "Unknown <pname> '<value>'"                  , ""); } }
        /// <summary>
        /// Period schedules match on Code and report under the property's name.
        /// </summary>
        public static DataChecker PayPeriodSchedule              { get { return new DataChecker("PayPeriodSchedule"       , "Code"         , "Unknown <pname> '<value>'"                  , ""); } }
        /// <summary>
        /// Selectors match on Code.
        /// </summary>
        public static DataChecker PaySelector                    { get { return new DataChecker("PaySelector"             , "Code"         , "Unknown Selector '<value>'"                 , ""); } }
        /// <summary>
        /// The message says Split Code, while the property is PaySplit.
        /// </summary>
        public static DataChecker PaySplit                       { get { return new DataChecker("PaySplit"                , "Code"         , "Unknown Split Code '<value>'"               , ""); } }
        /// <summary>
        /// Tax table items match on Code.
        /// </summary>
        public static DataChecker PayTaxTable                    { get { return new DataChecker("PayTaxTable"             , "Code"         , "Unknown Tax Table item '<value>'"           , ""); } }
        /// <summary>
        /// Termination reasons match on Description, so the import must supply the reason's text
        /// rather than a code.
        /// </summary>
        public static DataChecker PayTerminationReason           { get { return new DataChecker("PayTerminationReason"    , "Description"  , "Unknown Termination Reason '<value>'"       , ""); } }
        /// <summary>
        /// Client note types match on Code.
        /// </summary>
        public static DataChecker PlnClientNoteType              { get { return new DataChecker("PlnClientNoteType"       , "Code"         , "Unknown Client Note Type '<value>'"         , ""); } }
        /// <summary>
        /// People match on PersonId. The link classes declare FK("Person", true) on their PersonId
        /// field.
        /// </summary>
        public static DataChecker Person                         { get { return new DataChecker("Person"                  , "PersonId"     , "Unknown Person '<value>'"                   , ""); } }
        /// <summary>
        /// Units of measure match on Code in PurUOM.
        /// </summary>
        public static DataChecker PurUOM                         { get { return new DataChecker("PurUOM"                  , "Code"         , "Unknown Unit of Measure '<value>'"          , ""); } }
        /// <summary>
        /// Post codes are matched against the Suburb table's PostCode column, because there is no
        /// separate post code table.
        /// </summary>
        public static DataChecker PostCode                       { get { return new DataChecker("Suburb"                  , "PostCode"     , "Unknown Post Code '<value>'"                , ""); } }
        /// <summary>
        /// Classification types match on Code and report under the property's name.
        /// </summary>
        public static DataChecker RacsClassificationType         { get { return new DataChecker("RacsClassificationType"  , "Code"         , "Unknown <pname> '<value>'"                  , ""); } }
        /// <summary>
        /// Billing types match on Code in ResBillingType, a table separate from ResBillingRate,
        /// which ServiceType uses.
        /// </summary>
        public static DataChecker ResBillingType                 { get { return new DataChecker("ResBillingType"          , "Code"         , "Unknown <pname> '<value>'"                  , ""); } }
        /// <summary>
        /// Departure types match on Code.
        /// </summary>
        public static DataChecker ResDepartureType               { get { return new DataChecker("ResDepartureType"        , "Code"         , "Unknown Departure Type '<value>'"           , ""); } }
        /// <summary>
        /// Entry types match on Code and report under the property's name.
        /// </summary>
        public static DataChecker ResEntryType                   { get { return new DataChecker("ResEntryType"            , "Code"         , "Unknown <pname> '<value>'"                  , ""); } }
        /// <summary>
        /// Extra service rates match on Code.
        /// </summary>
        public static DataChecker ResExtraServiceRate            { get { return new DataChecker("ResExtraServiceRate"     , "Code"         , "Unknown Extra Service Rate '<value>'"       , ""); } }
        /// <summary>
        /// The table is ResRCSClass, and the message uses the property's name.
        /// </summary>
        public static DataChecker ResRCSClass                    { get { return new DataChecker("ResRCSClass"             , "Code"         , "Unknown <pname> '<value>'"                  , ""); } }
        /// <summary>
        /// Religions match on Code and report under the property's name.
        /// </summary>
        public static DataChecker ResReligion                    { get { return new DataChecker("ResReligion"             , "Code"         , "Unknown <pname> '<value>'"                  , ""); } }
        /// <summary>
        /// Residential types match on ResidentialTypeId rather than Code.
        /// </summary>
        public static DataChecker ResResidentialType             { get { return new DataChecker("ResResidentialType"      , "ResidentialTypeId"         , "Unknown <pname> '<value>'"     , ""); } }
        /// <summary>
        /// The match column is SubsidyType, the same word as the end of the table name, not an Id
        /// or Code column.
        /// </summary>
        public static DataChecker ResSubsidyType                 { get { return new DataChecker("ResSubsidyType"          , "SubsidyType"  , "Unknown <pname> '<value>'"                  , ""); } }
        /// <summary>
        /// Domains match on RosDomainId.
        /// </summary>
        public static DataChecker RosDomain                      { get { return new DataChecker("RosDomain"               , "RosDomainId"  , "Unknown <pname> '<value>'"                  , ""); } }
        /// <summary>
        /// The table is SecurityGroup, but the message calls the value a Role.
        /// </summary>
        public static DataChecker SecurityGroup                  { get { return new DataChecker("SecurityGroup"           , "Code"         , "Unknown Role '<value>'"                     , ""); } }
        /// <summary>
        /// States match on StateTypeId, and the message says only State.
        /// </summary>
        public static DataChecker StateType                      { get { return new DataChecker("StateType"               , "StateTypeId"  , "Unknown State '<value>'"                    , ""); } }
        /// <summary>
        /// Same table as PostCode but matched on the Suburb column.
        /// </summary>
        public static DataChecker Suburb                         { get { return new DataChecker("Suburb"                  , "Suburb"       , "Unknown Suburb '<value>'"                    , ""); } }
        /// <summary>
        /// Translation dialects match on Code.
        /// </summary>
        public static DataChecker TranslationDialect             { get { return new DataChecker("TranslationDialect"      , "Code"         , "Unknown Translation Dialect '<value>'"      , ""); } }
        /// <summary>
        /// BAS transaction types match on Code. LegWorkfileEntryBase carries a TaxBASTransType
        /// field holding such a value.
        /// </summary>
        public static DataChecker TaxBasTransactionType          { get { return new DataChecker("TaxBasTransactionType"   , "Code"         , "Unknown Transaction Type '<value>'"         , ""); } }
        /// <summary>
        /// This is the unrestricted GST lookup. Any Code in TaxGSTCategory passes, unlike
        /// TaxGSTCategoryGSTOnly below.
        /// </summary>
        public static DataChecker TaxGSTCategory                 { get { return new DataChecker("TaxGSTCategory"          , "Code"         , "Unknown GST Category '<value>'"                , ""); } }
        /// <summary>
        /// Restricts the GST category lookup to the five listed codes; any other code in
        /// TaxGSTCategory is reported as unknown.
        /// </summary>
        public static DataChecker TaxGSTCategoryGSTOnly          { get { return new DataChecker("TaxGSTCategory"          , "Code"         , "Unknown GST Category '<value>'"                , "AND Code IN ('G2', 'G3', 'G4', 'G6', 'GX')"); } }
        /// <summary>
        /// Account transfer settings match on Code in their own table.
        /// </summary>
        public static DataChecker PayBankAccountTransferSettings { get { return new DataChecker("PayBankAccountTransferSettings", "Code"  , "Unknown Account Transfer Settings '<value>'"     , ""); } }
        /// <summary>
        /// Service types are looked up in ResBillingRate and only match rows whose Mechanism is 1
        /// or 2.
        /// </summary>
        public static DataChecker ServiceType                    { get { return new DataChecker("ResBillingRate"          , "Code"         , "Unknown Service Type '<value>'"             , "AND Mechanism IN (1, 2)"); } }
        /// <summary>
        /// The property is DiscountRate, but the table searched is TaskDiscountRate.
        /// </summary>
        public static DataChecker DiscountRate                   { get { return new DataChecker("TaskDiscountRate"        , "Code"         , "Unknown Discount Rate '<value>'"            , ""); } }
        /// <summary>
        /// Funding bodies are looked up in the ResService table.
        /// </summary>
        public static DataChecker FundingBody                    { get { return new DataChecker("ResService"              , "Code"         , "Unknown Funding Body '<value>'"             , ""); } }
        /// <summary>
        /// The table argument can be a join. Here a location only matches if it has a PurLocation
        /// row with a delivery address, so a bare Location row is rejected.
        /// </summary>
        public static DataChecker ServiceLocation                { get { return new DataChecker(@"Location
    INNER JOIN PurLocation ON Location.LocationUniq = PurLocation.LocationUniq
    INNER JOIN AddressSource ON AddressSource.Id = PurLocation.DelAddressSourceId", "LocationId", "Unknown Location '<value>'", ""); } }
        /// <summary>
        /// Accepts account types 0 and 3, and only in companies whose BudgetFlag is 1. The long
        /// message explains both conditions because the user cannot tell which one failed.
        /// </summary>
        public static DataChecker LegAccountSpecial              { get { return new DataChecker("LegAccount"              , "FullAccountCode", "Invalid Account Code '<value>'. Only accounts with a of type Posting or Parent are allowed. The Company must also have its budget flag set. To set budget flags go into LegiCare > Maintenance > Budget > Set Budget Flags.", @"AND (LegAccount.LegCompanyUniq IN (SELECT LegCompany.LegCompanyUniq
                                             FROM LegCompany
                                            WHERE LegCompany.BudgetFlag = 1)) AND
                            (LegAccount.AccountType = 0 OR LegAccount.AccountType = 3)"); } }
        /// <summary>
        /// The match column is qualified with its table name because the join brings in a second
        /// table.
        /// </summary>
        public static DataChecker LegReportDefinition              { get { return new DataChecker("LegReportDefinition INNER JOIN ReportDefinition ON LegReportDefinition.ReportDefinitionUniq = ReportDefinition.ReportDefinitionUniq", "ReportDefinition.ReportTitle", "Unknown Report '<value>'", ""); } }
        /// <summary>
        /// Report categories match on Code, unlike LegReportDefinition above, which matches on a
        /// qualified title column across a join.
        /// </summary>
        public static DataChecker ReportCategory                   { get { return new DataChecker("ReportCategory", "Code", "Unknown Category '<value>'", ""); } }
    }
}
