/*
 * Declares four person-related record shapes. The first is a person with names, contact details, a
 * date of birth and foreign keys to marital and address types. The others are a contact record
 * keyed by PersonId, a relationship linking two persons through a type, and the relationship type
 * itself.
 */
using System;
using md.Types;

namespace CalreTix.Writebacks.Common
{
    public class Person_v2 : BasicBase
    {
        [From(0)]
        [Uniq]
        public string PersonId { get; set; }

        [From(1)]
        public string FirstName { get; set; }

        [From(2)]
        public string MiddleName { get; set; }

        [From(3)]
        public string Surname { get; set; }

        [From(4)]
        public string PrefName { get; set; }

        [From(5)]
        public string Gender { get; set; }

        [From(6)]
        public string Title { get; set; }

        [From(7)]
        public DateTime? DoB { get; set; }

        [From(8)]
        [FK("MaritalType", IsDynamicFK = true)]
        public string MaritalType { get; set; }

        [From(9)]
        public string HomePhone { get; set; }

        [From(10)]
        public string WorkPhone { get; set; }

        [From(11)]
        public string MobilePhone { get; set; }

        [From(12)]
        public string Email { get; set; }

        [From(13)]
        [FK("AddressType", IsDynamicFK = true)]
        public string BillingAddressType { get; set; }

        /// <summary>
        /// Gender takes the result of SetGenderBase for the raw text, not the raw text itself.
        /// </summary>
        public void SetGender(string value, Connection conn)
        {
            Gender = SetGenderBase(value, conn);
        }
    }

    /// <summary>
    /// Keyed by PersonId like Person_v2, but its From order differs: Title comes at 1, and the fax
    /// and other phone fields follow the mobile phone.
    /// </summary>
    public class PersonContact : BasicBase
    {
        [From(0)]
        [Uniq]
        public string PersonId { get; set; }

        [From(1)]
        public string Title { get; set; }

        [From(2)]
        public string Firstname { get; set; }

        [From(3)]
        public string Surname { get; set; }

        [From(4)]
        public string HomePhone { get; set; }

        [From(5)]
        public string WorkPhone { get; set; }

        [From(6)]
        public string MobilePhone { get; set; }

        [From(7)]
        public string FaxNumber { get; set; }

        [From(8)]
        public string OtherPhone { get; set; }

        [From(9)]
        public string Email { get; set; }
    }

    /// <summary>
    /// Both person fields are foreign keys to Person, and RelationshipTypeId is a foreign key to
    /// the RelationshipType class below.
    /// </summary>
    public class PersonRelationship : BasicBase
    {
        [From(0)]
        [FK(typeof(Person), IsDynamicFK = true)]
        public string PersonId { get; set; }

        [From(1)]
        [FK(typeof(Person), IsDynamicFK = true)]
        public string RelationPersonId { get; set; }

        [From(2)]
        [FK(typeof(RelationshipType), IsDynamicFK = true)]
        public string RelationshipTypeId { get; set; }

        /// <summary>
        /// Unlike the nullable enum fields elsewhere, NextOfKin is a plain int, so an unset value
        /// is 0.
        /// </summary>
        [From(3)]
        [DbEnum(0)]
        public int NextOfKin { get; set; }

        [From(4)]
        public string Description { get; set; }
    }

    public class RelationshipType : BasicBase
    {
        [From(0)]
        [Uniq]
        public string RelationshipTypeId { get; set; }

        [From(1)]
        public string Description { get; set; }

        /// <summary>
        /// Returns a new checker on each read. Its message keeps the &lt;fname&gt; and
        /// &lt;value&gt; placeholders.
        /// </summary>
        public static DataChecker FK
        {
            get { return new DataChecker<RelationshipType>("Unknown <fname> '<value>'"); }
        }
    }
}
