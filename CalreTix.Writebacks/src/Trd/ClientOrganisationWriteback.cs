/*
 * Row classes for importing client organisations, client people, client accounts, invoice lines,
 * profit centres and sale types, where each property takes the imported column given by its From
 * index. FK attributes name either a lookup table or another row type. Where a row type is named,
 * that type's static FK property builds the DataChecker: invoices point at TrdClientAccount and
 * TrdSaleType, and accounts point at TrdProfitCentre. The Set methods turn a raw imported value
 * into the stored form. TrdClientAccount adds a client check after the base validation.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;
using System.Linq.Expressions;

namespace CalreTix.Writebacks.Trd
{
    /// <summary>
    /// Column order comes from the From indexes, which must match the column positions in the
    /// imported rows.
    /// </summary>
    public class TrdClientOrganisation : BasicBase
    {
        [From(0)]
        public string Code { get; set; }
        [From(1)]
        public string Description { get; set; }
        [From(2)]
        public string ABN { get; set; }
        [From(3)]
        public string ACN { get; set; }
        [From(4)]
        public string StreetAddress1 { get; set; }
        [From(5)]
        public string StreetAddress2 { get; set; }
        [From(6)]
        public string StreetAddress3 { get; set; }
        [From(7)]
        public string StreetSuburb { get; set; }
        [From(8)]
        public string PostalAddress1 { get; set; }
        [From(9)]
        public string PostalAddress2 { get; set; }
        [From(10)]
        public string PostalAddress3 { get; set; }
        [From(11)]
        public string PostalSuburb { get; set; }
        [From(12)]
        public string ContactName { get; set; }
        [From(13)]
        public string PhoneNumber { get; set; }
        [From(14)]
        public string FaxNumber { get; set; }
        /// <summary>
        /// The parent is looked up in the Organisation table by name and may be left blank, so
        /// top-level organisations import without a parent code.
        /// </summary>
        [From(15)]
        [FK("Organisation", allowNull: true)]
        public string ParentOrganisationCode { get; set; }
        [From(16)]
        public string MobileNumber { get; set; }
        [From(17)]
        public string Email { get; set; }
        [From(18)]
        public string CCEmail { get; set; }
        [From(19)]
        public string Comments { get; set; }
        [From(20)]
        public string PrimaryContactTitle { get; set; }
        [From(21)]
        public string PrimaryContactFirstName { get; set; }
        [From(22)]
        public string PrimaryContactSurname { get; set; }
        [From(23)]
        public string PrimaryContactPosition { get; set; }
        [From(24)]
        public string PrimaryContactPhone { get; set; }
        [From(25)]
        public string PrimaryContactEmail { get; set; }
        [From(26)]
        public string SecondaryContactTitle { get; set; }
        [From(27)]
        public string SecondaryContactFirstName { get; set; }
        [From(28)]
        public string SecondaryContactSurname { get; set; }
        [From(29)]
        public string SecondaryContactPosition { get; set; }
        [From(30)]
        public string SecondaryContactPhone { get; set; }
        [From(31)]
        public string SecondaryContactEmail { get; set; }
    }
    /// <summary>
    /// PersonId is the unique key, and it is also one of the two values that
    /// TrdClientAccount.ValidateClientCode accepts as a client code.
    /// </summary>
    public class TrdClientPerson : BasicBase
    {
        [From(0)]
        [Uniq]
        public string PersonId { get; set; }
        [From(1)]
        public string FirstName { get; set; }
        [From(2)]
        public string Surname { get; set; }
        [From(3)]
        public string MiddleName { get; set; }
        [From(4)]
        public string PrefName { get; set; }
        [From(5)]
        public string Title { get; set; }
        /// <summary>
        /// Gender is nullable and is set by SetGender, so clearing it stores null rather than a
        /// placeholder character.
        /// </summary>
        [From(6)]
        public char? Gender { get; set; }

        /// <summary>
        /// The gender text is resolved by SetGenderBase; a null result clears Gender instead of
        /// leaving the previous value.
        /// </summary>
        public void SetGender(object value, Connection conn)
        {
            // The cast passes a null value through unchanged, but a non-string value throws
            // InvalidCastException before SetGenderBase runs.
            var gender = SetGenderBase((string)value, conn);
            // Convert.ToChar accepts a char or a one-character string; anything longer throws.
            if (gender != null) Gender = Convert.ToChar(gender);
            else Gender = null;
        }

        /// <summary>
        /// Birthday is a non-nullable DateTime, unlike the invoice dates, so this property cannot
        /// hold a missing date as null.
        /// </summary>
        [From(7)]
        public DateTime Birthday { get; set; }
        [From(8)]
        public string HomePhone { get; set; }
        [From(9)]
        public string WorkPhone { get; set; }
        [From(10)]
        public string MobilePhone { get; set; }
        [From(11)]
        public string FaxNumber { get; set; }
        [From(12)]
        public string OtherPhone { get; set; }
        [From(13)]
        [FK("AddressType", allowNull: true)]
        public string AddressType { get; set; }
        [From(14)]
        [FK("MaritalType", allowNull: true)]
        public string MaritalType { get; set; }
        [From(15)]
        [FK("LanguageType", allowNull: true)]
        public string LanguageType { get; set; }
        [From(16)]
        public string Email { get; set; }
        [From(17)]
        [FK("LanguageFluency", allowNull: true)]
        public string LanguageFluency { get; set; }
        [From(18)]
        public string LanguageComments { get; set; }
        [From(19)]
        public string CCEmail { get; set; }
        [From(20)]
        public string Comments { get; set; }
    }
    /// <summary>
    /// ClientCode has no FK attribute because a valid code may come from either of two tables;
    /// ValidateClientCode checks it instead.
    /// </summary>
    public class TrdClientAccount : BasicBase
    {
        [From(0)]
        public string ClientCode { get; set; }
        [From(1)]
        [FK(typeof(TrdProfitCentre), true)]
        public string ProfitCentre { get; set; }
        [From(2)]
        public DateTime StartDate { get; set; }
        [From(3)]
        public DateTime EndDate { get; set; }
        [From(4)]
        public string ClientAccountNo { get; set; }
        [From(5)]
        public string Description { get; set; }
        [From(6)]
        public string BranchCode { get; set; }
        [From(7)]
        public string BankAccountNo { get; set; }
        [From(8)]
        public string DDTReference { get; set; }
        [From(9)]
        [DbEnum]
        public int TermsOrigin { get; set; }
        [From(10)]
        public int TermsDays { get; set; }
        [From(11)]
        public string BPayCustomerReferenceNumber { get; set; }

        /// <summary>
        /// The base validation runs first, so the client code error is added after any
        /// property-level errors for this row.
        /// </summary>
        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            // Calling the base first keeps the property-level checks, such as the ProfitCentre
            // foreign key, in place.
            base.OnValidate(conn, dataCheckerCache);
            ValidateClientCode(conn);
        }

        private void ValidateClientCode(Connection conn)
        {
            // The same code is accepted as either a person's PersonId or an organisation's Code;
            // any one matching client is enough.
            var rows = conn.ExecuteReader("SELECT TOP 1 1 FROM TrdClient LEFT OUTER JOIN Person ON Person.PersonUniq = TrdClient.PersonUniq LEFT OUTER JOIN Organisation ON Organisation.OrganisationUniq = TrdClient.OrganisationUniq WHERE Person.PersonId = ? OR Organisation.Code = ? ", cmd => cmd.AddParam("@TrdClientCode", ClientCode).AddParam("@TrdClientCode2", ClientCode));
            // TOP 1 returns at most one row holding the constant 1. An unknown code gives zero
            // rows and falls through to the error.
            if (rows.GetLength(0) >= 1 && rows[0].GetLength(0) >= 1) return;
            // The message has no <pname> token, so AddError only uses the expression to place the
            // error at this record's row and the ClientCode column.
            Writebacks.AddError(conn, this, () => ClientCode, String.Format("Client Code '{0}' is unknown.", ClientCode));
        }

        /// <summary>
        /// Accounts are referenced by ClientAccountNo, so invoice FK checks resolve against that
        /// column.
        /// </summary>
        public static DataChecker FK { get { return new DataChecker("TrdClientAccount", "ClientAccountNo", "Unknown <pname> '<value>'", ""); } }
    }

    public class TxGroupDtInvoice : BasicBase
    {
        [From(0)]
        [FK(typeof(TrdClientAccount), allowNull: true)]
        public string ClientAccountNo { get; set; }
        [From(1)]
        public string InvoiceNo { get; set; }
        [From(2)]
        public string InvoiceDescription { get; set; }
        [From(3)]
        public string Reference { get; set; }
        [From(4)]
        public string Contact { get; set; }
        /// <summary>
        /// Both dates are nullable, so an invoice line can be imported without an invoice or due
        /// date.
        /// </summary>
        [From(5)]
        public DateTime? InvoiceDate { get; set; }
        [From(6)]
        public DateTime? DueDate { get; set; }
        [From(7)]
        [FK(typeof(TrdSaleType), true)]
        public string SaleItem { get; set; }
        [From(8)]
        public string LineNotes { get; set; }
        [From(9)]
        [FK("TaxGSTCategoryGSTOnly", true)]
        public string TaxGSTCategory { get; set; }
        [From(10)]
        public decimal Quantity { get; set; }

        /// <summary>
        /// Rounded to 2 decimal places on import, so 1.005 becomes 1.00, because decimal.Round uses
        /// banker's rounding by default.
        /// </summary>
        public void SetQuantity(decimal value, Connection conn)
        {
            Quantity = decimal.Round(value, 2);
        }

        [From(11)]
        public decimal Rate { get; set; }

        /// <summary>
        /// Rounded to 4 decimal places on import, with the same banker's rounding.
        /// </summary>
        public void SetRate(decimal value, Connection conn)
        {
            // For example, 0.12345 becomes 0.1234 because the kept digit 4 is even, while 0.12355
            // becomes 0.1236.
            Rate = decimal.Round(value, 4);
        }

        [From(12)]
        [DbEnum]
        public int? TxInvoiceStatusId { get; set; }
    }
    /// <summary>
    /// Code is the unique key that account rows refer to in their ProfitCentre column.
    /// </summary>
    public class TrdProfitCentre : BasicBase
    {
        [From(0)]
        [Uniq]
        public string Code { get; set; }
        [From(1)]
        public string Description { get; set; }
        /// <summary>
        /// All four account columns point to the same LegAccountPosting lookup, and each may be
        /// blank on its own.
        /// </summary>
        [From(2)]
        [FK("LegAccountPosting", allowNull: true)]
        public string ControlAccount { get; set; }
        [From(3)]
        [FK("LegAccountPosting", allowNull: true)]
        public string GSTAccount { get; set; }
        [From(4)]
        [FK("LegAccountPosting", allowNull: true)]
        public string CashAccount { get; set; }
        [From(5)]
        [FK("LegAccountPosting", allowNull: true)]
        public string BankAccount { get; set; }
        [From(6)]
        [FK(typeof(Leg.LegCompany_v4), allowNull: true)]
        public string DefaultIncomeCompany { get; set; }
        [From(7)]
        public string InvoiceJournalCode { get; set; }
        [From(8)]
        public string InvoiceJournalDescription { get; set; }
        [From(9)]
        public string ReceiptJournalCode { get; set; }
        [From(10)]
        public string ReceiptJournalDescription { get; set; }
        [From(11)]
        public string DepositJournalCode { get; set; }
        [From(12)]
        public string DepositJournalDescription { get; set; }

        /// <summary>
        /// Unlike TrdClientAccount.FK, no table or column is named here; the checker is built from
        /// the type alone, and its message uses the &lt;fname&gt; token.
        /// </summary>
        public static DataChecker FK { get { return new DataChecker<TrdProfitCentre>("Unknown <fname> '<value>'");  } }
    }

    /// <summary>
    /// This type has the same first five columns as TrdSaleType plus OverrideSaleTypeCompanyType at
    /// index 5. It has no static FK property, so other rows cannot use it as a foreign-key target.
    /// </summary>
    public class TrdSaleType_v2 : BasicBase
    {
        [From(0)]
        [Uniq]
        public string Code { get; set; }
        [From(1)]
        public string Description { get; set; }
        [From(2)]
        public decimal Rate { get; set; }
        /// <summary>
        /// Unlike the other foreign keys here, GST category is declared with false, so a blank
        /// value is not allowed.
        /// </summary>
        [From(3)]
        [FK("TaxGSTCategoryGSTOnly", false)]
        public string GSTCategoryCode { get; set; }
        [From(4)]
        [FK("LegAccountPosting", allowNull: true)]
        public string IncomeAccountCode { get; set; }
        [From(5)]
        [DbEnum]
        public int OverrideSaleTypeCompanyType { get; set; }
    }
    /// <summary>
    /// This is the sale type that invoice lines refer to by Code through their SaleItem column.
    /// </summary>
    public class TrdSaleType : BasicBase
    {
        [From(0)]
        [Uniq]
        public string Code { get; set; }
        [From(1)]
        public string Description { get; set; }
        [From(2)]
        public decimal Rate { get; set; }
        [From(3)]
        [FK("TaxGSTCategoryGSTOnly", false)]
        public string GSTCategoryCode { get; set; }
        [From(4)]
        [FK("LegAccountPosting", allowNull: true)]
        public string IncomeAccountCode { get; set; }
        /// <summary>
        /// Error text uses the label "Sale Item" because this checker validates the SaleItem column
        /// on invoices.
        /// </summary>
        public static DataChecker FK { get { return new DataChecker<TrdSaleType>(@"Unknown Sale Item '<value>'"); } }
    }
}
