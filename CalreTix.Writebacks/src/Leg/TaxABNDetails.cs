/*
 * Two row types map columns of a tax-registration import onto properties by index, and
 * TaxABNDetails_v2 adds contact and GST columns after the fields that both types share. Checking
 * is mostly declared through attributes: Uniq on Abn, DbEnum on the flag columns, and FK against
 * LegAccount on the account columns. Only the longer type overrides OnValidate, and it runs the
 * suburb and postcode checks for its street and postal addresses. Each type also exposes a static
 * FK checker that other rows can use to point at it.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using md.Types;
using md.Types.Writeback;
using md.Library;


namespace CalreTix.Writebacks.Leg
{
    /// <summary>
    /// This is the extended tax-registration row. It has the same 28 leading columns as
    /// TaxABNDetails, followed by columns 28 to 45 for the default flag, company contact details
    /// and two GST account codes.
    /// </summary>
    public class TaxABNDetails_v2 : BasicBase 
    {
        /// <summary>
        /// The Abn value must be unique within the import.
        /// </summary>
        [From(0)][Uniq]
        public decimal Abn { get; set; }
        [From(1)]
        public int? AbnDivision { get; set; }
        /// <summary>
        /// The DbEnum arguments supply each enum's None value to the attribute.
        /// </summary>
        [From(2)][DbEnum((int)TaxcareFlag.None)]
        public int? flagCash { get; set; }
        [From(3)]
        public string Description { get; set; }
        [From(4)][DbEnum((int)TaxcarePeriodFlagRndCrd.None)]
        public int? PeriodFlag { get; set; }
        /// <summary>
        /// Columns 4 to 8 alternate between enum flags and nullable dates: flag, date, flag, date,
        /// date.
        /// </summary>
        [From(5)]
        public DateTime? PreiodStart { get; set; }
        [From(6)][DbEnum((int)TaxcarePeriodFlagRndW.None)]
        public int? PeriodFlagW { get; set; }
        [From(7)]
        public DateTime? PeriodStartW { get; set; }
        [From(8)]
        public DateTime? PeriodStartI { get; set; }
        [From(9)]
        public decimal? fT2 { get; set; }
        /// <summary>
        /// fT2 and fT3 are plain nullable decimals with no range or enum check here, unlike fT4 in
        /// the next column.
        /// </summary>
        [From(10)]
        public decimal? fT3 { get; set; }
        [From(11)][DbEnum((int)TaxcareEnumFT4.None)]
        public int? fT4 { get; set; }
        /// <summary>
        /// Each column that references an account is checked against the imported LegAccount rows,
        /// with true passed as the FK check's second argument.
        /// </summary>
        [From(12)][FK(typeof(LegAccount), true)]
        public string LegAccountuniqRndCrd { get; set; }
        [From(13)][FK(typeof(LegAccount), true)]
        public string legaccountuniqBnkCrd { get; set; }
        /// <summary>
        /// Columns 12 to 27 repeat a four-column block: two LegAccount FK columns followed by two
        /// plain string columns. The blocks start at 12, 16, 20 and 24, and the string columns get
        /// no reference check in this class.
        /// </summary>
        [From(14)]
        public string WkFileCodeAqCR { get; set; }
        [From(15)]
        public string WKFilecodeAqRB { get; set; }
        [From(16)][FK(typeof(LegAccount), true)]
        public string legaccountuniqRndRes { get; set; }
        [From(17)][FK(typeof(LegAccount), true)]
        public string legaccountuniqBnkRes { get; set; }
        [From(18)]
        public string WkFileCodeSSCR { get; set; }
        [From(19)]
        public string WkFileCodeSSRB { get; set; }
        [From(20)][FK(typeof(LegAccount), true)]
        public string legaccountuniqRndW2 { get; set; }
        [From(21)][FK(typeof(LegAccount), true)]
        public string legaccountuniqBnkW2 { get; set; }
        [From(22)]
        public string WkFileCodeW2CR { get; set; }
        [From(23)]
        public string WkFileCodeW2RB { get; set; }
        [From(24)][FK(typeof(LegAccount), true)]
        public string legaccountuniqRndW4 { get; set; }
        [From(25)][FK(typeof(LegAccount), true)]
        public string legaccountuniqBnkW4 { get; set; }
        [From(26)]
        public string WkFileCodeW4CR { get; set; }
        [From(27)]
        public string WkFileCodeW4RB { get; set; }
        [From(28)]
        public bool? IsDefault { get; set; }
        /// <summary>
        /// Columns 29 to 43 are plain strings with no attribute checks. Among them, only the street
        /// and postal suburb and postcode values are looked at, in OnValidate.
        /// </summary>
        [From(29)]
        public string CompanyName { get; set; }
        [From(30)]
        public string StreetAddress1 { get; set; }
        [From(31)]
        public string StreetAddress2 { get; set; }
        [From(32)]
        public string StreetAddress3 { get; set; }
        [From(33)]
        public string StreetSuburbCode { get; set; }
        [From(34)]
        public string StreetPostCode { get; set; }
        [From(35)]
        public string PostalAddress1 { get; set; }
        [From(36)]
        public string PostalAddress2 { get; set; }
        [From(37)]
        public string PostalAddress3 { get; set; }
        [From(38)]
        public string PostalSuburbCode { get; set; }
        [From(39)]
        public string PostalPostCode { get; set; }
        [From(40)]
        public string Website { get; set; }
        [From(41)]
        public string EmailAddress { get; set; }
        [From(42)]
        public string PhoneNumber { get; set; }
        [From(43)]
        public string FaxNumber { get; set; }
        /// <summary>
        /// The two GST account columns use the same LegAccount FK check as the account columns in
        /// the shared block, and they are the only checked columns after column 27.
        /// </summary>
        [From(44)][FK(typeof(LegAccount), true)]
        public string AccountGSTAcq { get; set; }
        [From(45)][FK(typeof(LegAccount), true)]
        public string AccountGSTSS { get; set; }

        /// <summary>
        /// Unlike the other tables, this override does not call base.OnValidate, so only the two
        /// suburb and postcode pairs are checked here.
        /// </summary>
        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            // Each postcode is validated together with its suburb code, so errors can be reported
            // against either field.
            ValidateSuburb(conn, StreetPostCode, StreetSuburbCode, () => StreetPostCode, () => StreetSuburbCode);
            // The postal pair is checked whatever the result of the street pair, so one row can
            // get errors on both addresses.
            ValidateSuburb(conn, PostalPostCode, PostalSuburbCode, () => PostalPostCode, () => PostalSuburbCode);
        }


        /// <summary>
        /// The expression body builds a new DataChecker on every read of FK. The message keeps its
        /// placeholders as a template rather than filled-in text.
        /// </summary>
        public static DataChecker FK =>
            new DataChecker<TaxABNDetails_v2>("Unknown <fname> '<value>'");
    }


    /// <summary>
    /// This is the shorter tax-registration row, containing only columns 0 to 27. Its column
    /// indexes must stay the same as in TaxABNDetails_v2.
    /// </summary>
    public class TaxABNDetails : BasicBase 
    {
        /// <summary>
        /// This type has no OnValidate override, so it has no suburb or postcode check, and it also
        /// has no columns that would need one.
        /// </summary>
        [From(0)][Uniq]
        public decimal Abn { get; set; }
        [From(1)]
        public int? AbnDivision { get; set; }
        [From(2)][DbEnum((int)TaxcareFlag.None)]
        public int? flagCash { get; set; }
        [From(3)]
        public string Description { get; set; }
        [From(4)][DbEnum((int)TaxcarePeriodFlagRndCrd.None)]
        public int? PeriodFlag { get; set; }
        [From(5)]
        public DateTime? PreiodStart { get; set; }
        [From(6)][DbEnum((int)TaxcarePeriodFlagRndW.None)]
        public int? PeriodFlagW { get; set; }
        [From(7)]
        public DateTime? PeriodStartW { get; set; }
        [From(8)]
        public DateTime? PeriodStartI { get; set; }
        [From(9)]
        public decimal? fT2 { get; set; }
        [From(10)]
        public decimal? fT3 { get; set; }
        [From(11)][DbEnum((int)TaxcareEnumFT4.None)]
        public int? fT4 { get; set; }
        /// <summary>
        /// Each account column here has the same FK attribute and index as its counterpart in
        /// TaxABNDetails_v2, so a row of one type reads the same column for each shared field as a
        /// row of the other.
        /// </summary>
        [From(12)][FK(typeof(LegAccount), true)]
        public string LegAccountuniqRndCrd { get; set; }
        [From(13)][FK(typeof(LegAccount), true)]
        public string legaccountuniqBnkCrd { get; set; }
        [From(14)]
        public string WkFileCodeAqCR { get; set; }
        [From(15)]
        public string WKFilecodeAqRB { get; set; }
        [From(16)][FK(typeof(LegAccount), true)]
        public string legaccountuniqRndRes { get; set; }
        [From(17)][FK(typeof(LegAccount), true)]
        public string legaccountuniqBnkRes { get; set; }
        [From(18)]
        public string WkFileCodeSSCR { get; set; }
        [From(19)]
        public string WkFileCodeSSRB { get; set; }
        [From(20)][FK(typeof(LegAccount), true)]
        public string legaccountuniqRndW2 { get; set; }
        [From(21)][FK(typeof(LegAccount), true)]
        public string legaccountuniqBnkW2 { get; set; }
        [From(22)]
        public string WkFileCodeW2CR { get; set; }
        [From(23)]
        public string WkFileCodeW2RB { get; set; }
        [From(24)][FK(typeof(LegAccount), true)]
        public string legaccountuniqRndW4 { get; set; }
        [From(25)][FK(typeof(LegAccount), true)]
        public string legaccountuniqBnkW4 { get; set; }
        [From(26)]
        public string WkFileCodeW4CR { get; set; }
        [From(27)]
        public string WkFileCodeW4RB { get; set; }

        /// <summary>
        /// This checker is typed to TaxABNDetails, not TaxABNDetails_v2, so a reference to one of
        /// these row types is checked against that type alone.
        /// </summary>
        public static DataChecker FK =>
            new DataChecker<TaxABNDetails>("Unknown <fname> '<value>'");
    }
}
