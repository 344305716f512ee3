/*
 * Reads one relationship row from columns 0 to 15 into properties. The FK attributes tie the
 * person, relationship type and address type to codes that already exist. OnValidate runs the base
 * checks, then requires an address type when any address detail is filled in, and then checks the
 * suburb against the postcode.
 */
using System;
using System.Collections.Generic;
using md.Types;
using System.Reflection;
using System.Linq.Expressions;
using CalreTix;

namespace CalreTix.Writebacks.Common
{
    /// <summary>
    /// A relationship whose contact details are given inline rather than as a second person.
    /// </summary>
    public class PersonRelationshipExtended : BasicBase
    {
        [From(0)]
        [FK(typeof(Person), IsDynamicFK = true)]
        public string PersonId { get; set; }

        [From(1)]
        [FK(typeof(RelationshipType), IsDynamicFK = true)]
        public string RelationshipTypeId { get; set; }

        /// <summary>
        /// Holds the int that SetNextOfKin's lookup returns for the cell text.
        /// </summary>
        [From(2)]
        public int? NextOfKin { get; set; }

        [From(3)]
        public string Description { get; set; }

        [From(4)]
        public string FirstName { get; set; }

        [From(5)]
        public string Surname { get; set; }

        [From(6)]
        public string HomePhone { get; set; }

        [From(7)]
        public string MobilePhone { get; set; }

        [From(8)]
        public string WorkPhone { get; set; }

        [From(9)]
        public string Email { get; set; }

        /// <summary>
        /// This may be blank only when PostCode and all four address line and suburb fields are
        /// blank as well.
        /// </summary>
        [From(10)]
        [FK("AddressType", IsDynamicFK = true)]
        public string AddressTypeCode { get; set; }

        [From(11)]
        public string Address1 { get; set; }

        [From(12)]
        public string Address2 { get; set; }

        [From(13)]
        public string Address3 { get; set; }

        [From(14)]
        public string Suburb { get; set; }

        [From(15)]
        public string PostCode { get; set; }

        /// <summary>
        /// The worksheet text is turned into the stored NextOfKin value through the
        /// PersonRelationship lookup.
        /// </summary>
        public void SetNextOfKin(string value, Connection conn)
        {
            // The expression tells Check which property the looked-up value belongs to.
            NextOfKin = new LookupChecker(
                this, conn, "NextOfKin", "PersonRelationship", false, false).Check(value, () => NextOfKin);
        }

        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            // Base validation runs before the address rules below.
            base.OnValidate(conn, dataCheckerCache);

            // The address-type check and the suburb check do not depend on each other, so one row
            // can get errors from both.
            ValidateAddressTypeCode(conn);

            // PostCode comes before Suburb, the same argument order Organisation uses in its
            // ValidateSuburb calls.
            ValidateSuburb(conn, PostCode, Suburb, () => PostCode, () => Suburb);
        }

        /// <summary>
        /// Any address field, postcode included, makes the address type required. An entirely blank
        /// address needs none.
        /// </summary>
        private void ValidateAddressTypeCode(Connection conn)
        {
            // For example, an empty AddressTypeCode with a PostCode of 3000 and nothing else
            // filled in adds the error, while a row with all five address fields empty adds none.
            if (string.IsNullOrEmpty(AddressTypeCode) &&
                (!string.IsNullOrEmpty(PostCode)
                || !string.IsNullOrEmpty(Address1)
                || !string.IsNullOrEmpty(Address2)
                || !string.IsNullOrEmpty(Address3)
                || !string.IsNullOrEmpty(Suburb)))
                this.AddError(conn, () => AddressTypeCode, string.Format("Address Type Code is required when Address details are not empty."));
        }
    }
}
