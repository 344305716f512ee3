/*
 * Each test submits workfile or table rows to a Leg writeback through the inherited Saved and
 * Validated helpers, then checks the stored groups, entries and tax records with SQL, or checks
 * the error text. Groups() reads every group back as "code number notes: sequence account amount,
 * ...". Tax() follows each integration link from a group to its tax transaction, its entry and its
 * GST details. The constructor's accounts, periods, GST categories and BAS type are what the rows
 * refer to, and their insert order fixes the uniq values the queries expect, such as GSTP being 3.
 */
using System.Linq;
using CalreTix.Writebacks;
using md.Schema.Process;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The general-ledger writebacks: the generic table writeback of the Leg classes and the workfiles, each
    /// saved as one workfile with its groups, entries, tax transactions and integration links.
    /// </summary>
    public class LegWritebackTests : CareDbTests
    {
        // Company ABCDE, budgeted, with GST accounts GSTP (acquisitions) and GSTS (supplies);
        // accounts BANK 1, COST 2, GSTP 3, GSTS 4, TOTAL 5 (not a posting account); the July and August periods.
        public LegWritebackTests() : base("Main")
        {
            // Depth 2 with sizes 2 and 3 splits a company code into a two-character parent part
            // and a three-character code, so ABCDE is level 2. GSTP and GSTS are inserted third
            // and fourth, matching the '3' and '4' given as the company's acquisitions and
            // supplies GST accounts. TOTAL has AccountType 1, unlike the posting accounts. PUR
            // points at BANK (1), GSTP (3) and COST (2).
            Query(@"UPDATE LegInfo SET EarliestPostingDate = '2024-07-01 00:00:00', AccountCompanyDepth = 2, AccountCompanySize1 = 2, AccountCompanySize2 = 3;
                    INSERT INTO LegPeriod (StartDate, EndDate) VALUES ('2024-07-01 00:00:00', '2024-07-31 00:00:00'), ('2024-08-01 00:00:00', '2024-08-31 00:00:00');
                    INSERT INTO LegCompany (FullCompanyCode, CompanyLevel, LegAccountUniqGSTAcq, LegAccountUniqGSTSS, BudgetFlag) VALUES ('ABCDE', 2, '3', '4', 1);
                    INSERT INTO LegAccount (FullAccountCode, LegCompanyUniq, AccountType) VALUES ('BANK', '1', 0), ('COST', '1', 0), ('GSTP', '1', 0), ('GSTS', '1', 0), ('TOTAL', '1', 1);
                    INSERT INTO TaxGSTCategory (Code) VALUES ('G10'), ('G00'), ('G6'), ('GZ'), ('N-T');
                    INSERT INTO TaxBASTransactionType (Code, GSTProcessId, LegAccountUniqBank, LegAccountUniqGst, LegAccountUniqIncExp) VALUES ('PUR', 1, '1', '3', '2')");
        }

        /// <summary>
        /// These headers are const rather than readonly because the theory's InlineData attributes
        /// need constant arguments.
        /// </summary>
        const string GstHeader = "Account,Amount,GST Amount,Journal Amount,Note,GST Code,Code,Description,Date,Group Notes,Reference 1,Reference 2,BAS Type";
        const string NonGstHeader = "Account,Amount,Note,Code,Description,Date,Group Notes,Reference 1,Reference 2,Workfile Date";
        /// <summary>
        /// The header has 21 columns; the blank names at columns 13, 14 and 16 get empty cells in
        /// every row, which keeps the named columns after them in place.
        /// </summary>
        const string GstNewHeader = "Account,Amount,GST Amount,Amount Inc GST,Note,GST Category,Code,Description,Workfile Date,Group Notes,Reference 1,Reference 2,BAS Type,,,GST Account,,Group Date,From,To,GST Entry Mode";

        /// <summary>Each group of the workfile saved: its number, notes and entries (sequence, account, amount).</summary>
        string Groups() => (string)Query(@"SELECT group_concat(g, ' / ') FROM (SELECT w.Code || ' ' || GroupNumber || ' ' || GroupNotes || ': ' ||
            (SELECT group_concat(Sequence || ' ' || AccountCode || ' ' || Amount, ', ') FROM LegWorkfileEntry e WHERE e.LegWorkfileGroupUniq = g.LegWorkfileGroupUniq) AS g
            FROM LegWorkfileGroup g JOIN LegWorkfile w ON w.LegWorkfileUniq = g.LegWorkfileUniq ORDER BY GroupNumber)");

        /// <summary>Each tax transaction linked to its group: amount, its entry's accounts and amount, and its GST details.</summary>
        string Tax() => (string)Query(@"SELECT group_concat(g.GroupNotes || ' ' || t.Amount || ' = ' || te.LegAccountCodeBank || ' ' || te.LegAccountCodeGst || ' ' ||
            te.LegAccountCodeIncExp || ' ' || te.Amount || ' = ' || d.Amount || ' ' || d.GSTAmount, ' / ')
            FROM LegIntegrationLink l JOIN LegWorkfileGroup g ON g.LegWorkfileGroupUniq = l.LegWorkfileGroupUniq
            JOIN TaxBASTransaction t ON t.TaxBASTransactionUniq = l.SourceRecordUniq JOIN TaxBASTransactionEntry te ON te.TaxBasTransactionUniq = t.TaxBASTransactionUniq
            JOIN TaxGSTDetails d ON d.SourceUniq = te.TaxBASTransactionEntryUniq");

        /// <summary>
        /// Pads the leading cells with empty ones up to a fixed count, so Row(4, "a", "b") gives
        /// "a,b,,"; passing more leading cells than the count makes Enumerable.Repeat throw on the
        /// negative count.
        /// </summary>
        static string Row(int cells, params string[] first) => string.Join(",", first.Concat(Enumerable.Repeat("", cells - first.Length)));

        [Fact]
        public void AccountCodesCompaniesAndAccountsAreSetUp()
        {
            // Both rows are padded to 25 columns. The 1100 row names TOT for both Link To and Year
            // End.
            Saved("LegAccountCode", Row(25, "Code", "Description", "Type", "Sign", "Zero At Year End", "Bank Type", "Bank Account", "Link To", "Same Level", "Year End"),
                Row(25, "TOT", "Income", "Totalling"), Row(25, "1100", "Sales", "Posting", "", "Yes", "", "", "TOT", "", "TOT"));
            // With the 2 + 3 split, CD*** is the level-1 company whose own code is CD, and CDFGH
            // and CDIJK sit under it.
            Saved("LegCompany", "Full Company Code,Description", "CD***,Group", "CDFGH,Home one", "CDIJK,Home two");
            // Saved hands back the context whose status list is checked below; each grid row
            // starts with a label and is padded to 201 cells.
            var accounts = Saved("LegAccount", Row(201, "Account"), Row(201, "#", "1"), Row(201, "Company", "CD***"), Row(201, "Formula"), Row(201, "Header"), Row(201, "1100", "x"));

            // Totalling is expected as AccountType 1 with Selection TOT and no links. Posting is
            // expected as 0 with Selection POS, and both of its links are 1, the uniq of TOT.
            Assert.Equal("TOT 1 TOT - -, 1100 0 POS 1 1", Query("SELECT group_concat(AccountCode || ' ' || AccountType || ' ' || Selection || ' ' || IFNULL(LegAccountCodeUniqLinkTo, '-') || ' ' || IFNULL(LegAccountCodeUniqYearEnd, '-'), ', ') FROM LegAccountCode"));
            // CD*** is expected at level 1 with parent part '*' and code CD; the other two at
            // level 2 with parent part CD and codes FGH and IJK.
            Assert.Equal("CD*** 1 * CD, CDFGH 2 CD FGH, CDIJK 2 CD IJK", Query("SELECT group_concat(FullCompanyCode || ' ' || CompanyLevel || ' ' || ParentCompanyPart || ' ' || CompanyCode, ', ') FROM LegCompany WHERE FullCompanyCode LIKE 'CD%'"));
            // Account 1100 is expected under all three CD companies, the group included.
            Assert.Equal("CD***1100 0, CDFGH1100 0, CDIJK1100 0", Query("SELECT group_concat(FullAccountCode || ' ' || AccountType, ', ') FROM LegAccount WHERE FullAccountCode LIKE 'CD%'"));
            // Five rows follow the header, and 5 records affected are expected even though only
            // three CD accounts are found above.
            Assert.Equal(5, accounts.writebackStatusList.recordsAffected);
        }

        [Fact]
        public void AnAccountCodesReportCategoryAndSubCategoryAreCheckedAsAPair()
        {
            Query(@"INSERT INTO LegAccountCode (AccountCode) VALUES ('1100'); INSERT INTO ReportDefinition (ReportTitle) VALUES ('Balance Sheet');
                    INSERT INTO LegReportDefinition (ReportDefinitionUniq) VALUES ('1'); INSERT INTO ReportCategory (Code) VALUES ('ASSET'), ('DEBT');
                    INSERT INTO ReportSubCategory (ReportCategoryId, Code) VALUES (1, 'CASH'), (2, 'LOAN')");

            // CASH was inserted under category 1 (ASSET) and LOAN under 2 (DEBT), so row 0 passes
            // and row 1 is refused on the Category column (2).
            Assert.Equal("1,2 The combination of category 'ASSET' and sub category 'LOAN' is not valid.", Errors(Validated("LegAccountCodeReportCategories",
                "Account Code,Report,Category,Sub Category", "1100,Balance Sheet,ASSET,CASH", "1100,Balance Sheet,ASSET,LOAN")));
        }

        [Fact]
        public void GstWorkfileSavesItsTaxTransaction()
        {
            // The journal amounts sum to zero (-110 + 10 + 100 = 0), and all three rows share the
            // Group Notes 'Paper', so they form one group.
            Saved("LegWorkfileS", GstHeader, "BANK,-110,0,-110,Bank,N-T,WF1,July,2024-07-15,Paper,INV1,,PUR",
                "GSTP,10,10,10,GST,G00,WF1,July,2024-07-15,Paper,INV1,,PUR", "COST,100,0,100,Paper,G00,WF1,July,2024-07-15,Paper,INV1,,PUR");

            // The entries keep row order as sequences 1 to 3.
            Assert.Equal("WF1 1 Paper: 1 BANK -110, 2 GSTP 10, 3 COST 100", Groups());
            // One tax transaction of 110 with GST 10 is expected; its BANK, GSTP and COST accounts
            // are the ones the PUR BAS type points at.
            Assert.Equal("Paper 110 = BANK GSTP COST 110 = 110 10", Tax());
        }

        [Fact]
        public void NonGstWorkfileIsSaved()
        {
            // Rows 2 and 3 swap the Group Notes and Reference 1 values ('Move' and 'J1'), which
            // makes them a separate group.
            Saved("LegWorkfileN", NonGstHeader, "BANK,-50,Out,WF2,Journals,2024-07-20,Move,J1,,2024-07-31", "COST,50,In,WF2,Journals,2024-07-20,Move,J1,,2024-07-31",
                "BANK,-30,Out,WF2,Journals,2024-07-20,J1,Move,,2024-07-31", "COST,30,In,WF2,Journals,2024-07-20,J1,Move,,2024-07-31");

            Assert.Equal("WF2 1 Move: 1 BANK -50, 2 COST 50 / WF2 2 J1: 1 BANK -30, 2 COST 30", Groups());
            // RecordCount is expected to be 2, matching the two groups rather than the four rows.
            Assert.Equal(2, Query("SELECT RecordCount FROM LegWorkfile"));
        }

        [Fact]
        public void MultiGroupGstWorkfileSavesBankJournalAndGstEntriesPerGroup()
        {
            // Each row is a whole group: Amount includes GST, Journal Amount is the net cost, and
            // Bank Amount, Bank Account and GST Account supply the other sides, so row 0 gives 110
            // = 100 + 10 against a bank amount of -110.
            Saved("LegWorkfileM", "Account,Amount,GST Amount,Journal Amount,Note,GST Code,Code,Description,Workfile Date,Group Notes,Reference 1,Reference 2,BAS Type,Bank Amount,Bank Account,GST Account,Non-GST Code,Group Date",
                "COST,110,10,100,Fuel,G00,WF3,Card,2024-08-31,Fuel,C1,,PUR,-110,BANK,GSTP,N-T,2024-08-10",
                "COST,55,0,55,Fees,N-T,WF3,Card,2024-08-31,Fees,C2,,PUR,-55,BANK,GSTP,N-T,2024-08-12");

            // Fuel gets its bank, journal and GST entries in that order, while Fees, with GST 0,
            // gets no GST entry.
            Assert.Equal("WF3 1 Fuel: 1 BANK -110, 2 COST 100, 3 GSTP 10 / WF3 2 Fees: 1 BANK -55, 2 COST 55", Groups());
            // Each group gets its own tax transaction, and the Fees one carries GST 0.
            Assert.Equal("Fuel 110 = BANK GSTP COST 110 = 110 10 / Fees 55 = BANK GSTP COST 55 = 55 0", Tax());
        }

        [Fact]
        public void MultiGroupNonGstRowsWithoutGroupFieldsJoinTheGroupAbove()
        {
            // Rows 1 and 3 leave the group fields blank, so each joins the group above. Row 2
            // fills its date and Group Notes and starts group 2.
            Saved("LegWorkfileMN", NonGstHeader, "BANK,-40,Move,WF4,August,2024-08-05,Move,M1,,2024-08-31", "COST,40,Move,,,,,,,",
                "COST,15,Fix,,,2024-08-06,Fix,M2,,2024-08-31", "BANK,-15,Fix,,,,,,,");

            // Within a group, sequences follow row order, so Fix lists COST before BANK.
            Assert.Equal("WF4 1 Move: 1 BANK -40, 2 COST 40 / WF4 2 Fix: 1 COST 15, 2 BANK -15", Groups());
        }

        [Fact]
        public void SimpleGstWorkfileAddsTheGstControlEntry()
        {
            // No BAS type is given: COST is 110 including GST 10, with a journal amount of 100,
            // and the bank takes -110.
            Saved("LegWorkfileSP", GstHeader, "COST,110,10,100,Chairs,G10,WF5,Assets,2024-07-18,Chairs,P1,,", "BANK,-110,0,-110,Chairs,N-T,WF5,Assets,2024-07-18,Chairs,P1,,");

            // A GSTP 10 entry, the company's acquisitions account, is added after the row entries.
            Assert.Equal("WF5 1 Chairs: 1 COST 100, 2 BANK -110, 3 GSTP 10", Groups());
            // Expected results: the COST entry is Type 0 with GST account 3, the bank entry is
            // Type 0 with none, and the added entry is Type 1.
            Assert.Equal("0 3, 0 -, 1 -", Query("SELECT group_concat(Type || ' ' || IFNULL(LegAccountUniqGST, '-'), ', ') FROM LegWorkfileEntry"));
        }

        [Fact]
        public void GstNewWorkfileIsSavedWithItsGstEntryMode()
        {
            // The net amount is 100 and the amount including GST is 110. From and GST Entry Mode
            // are stored on the group, and Amount Inc GST and GST Account on the entry.
            Saved("LegWorkfileT", GstNewHeader, "COST,100,10,110,Desk,G10,WF6,GST,2024-07-31,Desk,D1,,PUR,,,GSTP,,2024-07-22,2024-07-01,2024-07-31,Inclusive",
                "BANK,-110,0,-110,Desk,N-T,WF6,GST,2024-07-31,Desk,D1,,PUR,,,,,2024-07-22,2024-07-01,2024-07-31,Inclusive");

            // Only the two row entries are expected here, with no added GSTP entry.
            Assert.Equal("WF6 1 Desk: 1 COST 100, 2 BANK -110", Groups());
            // Inclusive is expected to be stored as GSTEntryMode 1.
            Assert.Equal("1 2024-07-01 00:00:00 110 GSTP", Query("SELECT GSTEntryMode || ' ' || FromDate || ' ' || e.AmountIncGST || ' ' || e.GSTAccountCode FROM LegWorkfileGroup JOIN LegWorkfileEntry e USING (LegWorkfileGroupUniq)"));
        }

        [Fact]
        public void GstV3WorkfileGroupsByGstEntryModeToo()
        {
            // Rows 1 and 3 leave the group fields blank and join the row above. Row 2 repeats the
            // notes, reference and group date of row 0 but says Inclusive instead of Exclusive,
            // which alone makes it group 2.
            Saved("LegWorkfileGST_v3StartPoint", GstNewHeader, "COST,100,10,110,Desk,G10,WF7,GST,2024-07-31,Desk,D1,,PUR,,,GSTP,,2024-07-22,2024-07-01,2024-07-31,Exclusive",
                "BANK,-110,0,-110,Desk,N-T,,,,,,,,,,,,,,,", "COST,50,5,55,Desk,G6,,,,Desk,D1,,PUR,,,GSTS,,2024-07-22,2024-07-01,2024-07-31,Inclusive", "BANK,-55,0,-55,Desk,N-T,,,,,,,,,,,,,,,");

            Assert.Equal("WF7 1 Desk: 1 COST 100, 2 BANK -110 / WF7 2 Desk: 1 COST 50, 2 BANK -55", Groups());
            // Exclusive is stored as 0 and Inclusive as 1.
            Assert.Equal("0, 1", Query("SELECT group_concat(GSTEntryMode, ', ') FROM LegWorkfileGroup"));
        }

        /// <summary>
        /// In the first case, -50 + 45 leaves -5, reported on the Group Notes column (6). In the
        /// second, the journal amounts -110 + 100 leave -10, reported on column 1.
        /// </summary>
        [Theory]
        [InlineData("LegWorkfileN", NonGstHeader, "BANK,-50,Out,WF,J,2024-07-20,Move,J1,,2024-07-31", "COST,45,In,WF,J,2024-07-20,Move,J1,,2024-07-31", "0,6 Total Amount in group \"Move\" does not equal 0. Difference is -5")]
        [InlineData("LegWorkfileS", GstHeader, "BANK,-110,0,-110,Bank,N-T,WF,J,2024-07-15,Paper,,,PUR", "COST,100,0,100,Paper,G00,WF,J,2024-07-15,Paper,,,PUR", "0,1 Total Journal Amount of records does not equal 0.")]
        public void AGroupThatDoesNotBalanceIsRefused(string table, string header, string row1, string row2, string error)
        {
            // StartsWith lets further errors follow the expected first one.
            Assert.StartsWith(error, Errors(Validated(table, header, row1, row2)));
        }

        [Fact]
        public void ADateOutsideEveryPeriodOrBeforeTheEarliestPostingDateIsRefused()
        {
            Query("UPDATE LegInfo SET EarliestPostingDate = '2024-07-10 00:00:00'");

            // 2024-07-02 lies in July but before the new earliest date of 2024-07-10. The workfile
            // date of 2024-09-30 comes after August, the last period, so it has no period and is
            // not in the same period as the row date.
            var errors = Errors(Validated("LegWorkfileN", NonGstHeader, "BANK,-5,Out,WF,J,2024-07-02,Move,J1,,2024-09-30", "COST,5,In,WF,J,2024-07-02,Move,J1,,2024-09-30"));

            // Contains is used because the messages go on with dates whose format the test leaves
            // open.
            Assert.Contains("Invalid date. Period does not exist for date", errors);
            Assert.Contains("is not in the same period as", errors);
            Assert.Contains("Invalid date. Workfiles cannot be posted on dates earlier than", errors);
        }

        [Fact]
        public void AnUnknownOrNonPostingAccountIsRefused()
        {
            // NOPE does not exist, so it fails both checks on column 0; TOTAL exists but has
            // AccountType 1.
            var errors = Errors(Validated("LegWorkfileN", NonGstHeader, "NOPE,-5,Out,WF,J,2024-07-20,Move,J1,,2024-07-31", "TOTAL,5,In,WF,J,2024-07-20,Move,J1,,2024-07-31"));

            Assert.Equal("0,0 Unknown Account 'NOPE'; 0,0 Account 'NOPE' is not a Posting Account; 1,0 Account 'TOTAL' is not a Posting Account", errors);
        }

        [Fact]
        public void GstOfAcquisitionsAndSuppliesIsSplitOntoTheirControlAccounts()
        {
            // The G10 row's GST of 10 goes to GSTP and the G6 row's GST of -5 to GSTS; the sum 100
            // - 50 - 55 + 10 - 5 = 0 balances.
            Saved("LegWorkfileSP", GstHeader, "COST,110,10,100,Buy,G10,WF,J,2024-07-18,Mixed,,,", "COST,-55,-5,-50,Sell,G6,WF,J,2024-07-18,Mixed,,,",
                "BANK,-55,0,-55,Net,N-T,WF,J,2024-07-18,Mixed,,,");

            // The control entries come after the row entries: acquisitions GSTP first, then
            // supplies GSTS.
            Assert.Equal("WF 1 Mixed: 1 COST 100, 2 COST -50, 3 BANK -55, 4 GSTP 10, 5 GSTS -5", Groups());
        }

        [Fact]
        public void RowsAreMergedIntoGroupsNumberedInOrderWithTheirEntriesInSequence()
        {
            // The fifth row belongs to group First, even though rows of group Second come between.
            Saved("LegWorkfileN", NonGstHeader, "BANK,-50,A,WF,J,2024-07-20,First,J1,,2024-07-31", "COST,30,A,WF,J,2024-07-20,First,J1,,2024-07-31",
                "BANK,-20,B,WF,J,2024-07-21,Second,J2,,2024-07-31", "COST,20,B,WF,J,2024-07-21,Second,J2,,2024-07-31", "COST,20,A,WF,J,2024-07-20,First,J1,,2024-07-31");

            // The fifth row joins group 1 as sequence 3, and group numbers follow the order in
            // which groups first appear.
            Assert.Equal("WF 1 First: 1 BANK -50, 2 COST 30, 3 COST 20 / WF 2 Second: 1 BANK -20, 2 COST 20", Groups());
        }
    }
}
