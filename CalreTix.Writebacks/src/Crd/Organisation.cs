/*
 * Describes organisations and the suppliers built on them. Organisation holds a code, description,
 * street and postal addresses and contact details at positions 0 to 16. Its OnValidate checks each
 * address's suburb against its postcode. CrdSupplier embeds an Organisation and continues at 17 to
 * 30 with terms, tax, bank and payment fields. It requires the DDT account fields and Reference
 * when PayType is 1, and its FK checker matches only organisations that have a CrdSupplier row.
 */
using System;
using System.Collections.Generic;
using md.Types;
using System.Reflection;
using System.Linq.Expressions;

namespace CalreTix.Writebacks.Crd
{
    public class Organisation : BasicBase
    {
        [From(0)]
        [Uniq]
        public string Code { get; set; }

        [From(1)]
        public string Description { get; set; }

        [From(2)]
        public string StreetAddress1 { get; set; }

        [From(3)]
        public string StreetAddress2 { get; set; }

        [From(4)]
        public string StreetAddress3 { get; set; }

        [From(5)]
        public string StreetAddressSuburb { get; set; }

        [From(6)]
        public string StreetAddressPostCode { get; set; }

        [From(7)]
        public string PostalAddress1 { get; set; }

        [From(8)]
        public string PostalAddress2 { get; set; }

        [From(9)]
        public string PostalAddress3 { get; set; }

        [From(10)]
        public string PostalAddressSuburb { get; set; }

        [From(11)]
        public string PostalAddressPostCode { get; set; }

        [From(12)]
        public string ContactName { get; set; }

        [From(13)]
        public string PhoneNumber { get; set; }

        [From(14)]
        public string FaxNumber { get; set; }

        [From(15)]
        public string MobileNumber { get; set; }

        [From(16)]
        public string Email { get; set; }

        public static DataChecker FK
        {
            get { return new DataChecker<Organisation>("Unknown <fname> '<value>'"); }
        }

        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            // The street and postal pairs are checked separately, and each call passes its own
            // property expressions.
            ValidateSuburb(conn, StreetAddressPostCode, StreetAddressSuburb,
                () => StreetAddressPostCode,
                () => StreetAddressSuburb);

            ValidateSuburb(conn, PostalAddressPostCode, PostalAddressSuburb,
                () => PostalAddressPostCode,
                () => PostalAddressSuburb);
        }
    }

    public class CrdSupplier : BasicBase
    {
        [Inner]
        public Organisation Organisation { get; set; }

        [From(17)]
        [DbEnum(0)]
        public int? DummySupplier { get; set; }

        [From(18)]
        [DbEnum]
        public int? TermsOrigin { get; set; }

        /// <summary>
        /// TermsPeriod is a plain int, so an unset value is 0, while TermsOrigin and PayType are
        /// nullable.
        /// </summary>
        [From(19)]
        public int TermsPeriod { get; set; }

        [From(20)]
        [FK(typeof(CrdAnalysis), IsDynamicFK = true)]
        public string DefaultAnalysis { get; set; }

        [From(21)]
        [FK("TaxGSTCategory", IsDynamicFK = true)]
        public string GSTCategory { get; set; }

        [From(22)]
        public string ABN { get; set; }

        [From(23)]
        [DbEnum]
        public int? PayType { get; set; }

        [From(24)]
        [FK(typeof(PayBank), IsDynamicFK = true)]
        public string BSB { get; set; }

        [From(25)]
        public string DDTAccountNumber { get; set; }

        [From(26)]
        public string DDTAccountName { get; set; }

        [From(27)]
        [DbEnum(0)]
        public int? DDTType { get; set; }

        [From(28)]
        public string Reference { get; set; }

        [From(29)]
        [DbEnum(0)]
        public int? CheckInvoice { get; set; }

        [From(30)]
        [DbEnum(0)]
        public int? AdviceType { get; set; }

        public void SetBSB(string value, Connection conn)
        {
            // Calls the one-argument SetBSB overload, a different method from this one, and stores
            // its result.
            BSB = SetBSB(value);
        }

        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {            
            CheckValue(conn, () => DDTAccountNumber);
            CheckValue(conn, () => DDTAccountName);            
            CheckValue(conn, () => Reference);            
        }

        /// <summary>
        /// Supplies the {1} slot of DEPENDENCY_MSG. When it is null, string.Format writes nothing
        /// there, and the message ends in "is ."
        /// </summary>
        public string m_sourcePayType;
        /// <summary>
        /// string.Format fills only {0} and {1}, so &lt;pname&gt; passes through unchanged in the
        /// text given to AddError.
        /// </summary>
        private const string DEPENDENCY_MSG = "<pname> is required when {0} is {1}.";
        private void CheckValue(Connection conn, Expression<Func<object>> property)
        {
            // Compiling and invoking the expression reads the property's current value, and the
            // same expression also names the property for AddError.
            object value = property.Compile().Invoke();

            // PayType is int?, so a null PayType compares unequal to 1 and adds no error. An empty
            // string is not null and also passes. Example: PayType 1 with DDTAccountNumber null
            // adds one error for that field.
            if (PayType == 1 && value == null)
            {
                this.AddError(conn, property,
                        string.Format(
                            DEPENDENCY_MSG, GetFriendlyName(conn, () => PayType), m_sourcePayType));
            }
        }

        public static DataChecker FK
        {
            // Checks against Organisation, and Extra limits matches to organisations whose
            // OrganisationUniq appears in CrdSupplier.
            get { return new DataChecker<Organisation>("Unknown <fname> '<value>'") { Extra = " AND OrganisationUniq IN (SELECT OrganisationUniq FROM CrdSupplier)" }; }
        }
    }
}
