/*
 * Declares person, address, security group and suburb row types on BasicBase, each property
 * carrying a From index. Person and SecurityGroup expose a static DataChecker with an
 * unknown-value message, and Person links its marital and billing address types to tables by name.
 * PersonAddress runs a suburb and postcode check through ValidateSuburb in its OnValidate.
 */
using System;
using CalreTix.Writebacks.Base;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using CalreTix.Writebacks.Base.Attributes;

namespace CalreTix.Writebacks.Common
{
    public class Person : BasicBase
    {
        [From(0)][Uniq] public string PersonId { get; set; }
        [From(1)] public string FirstName { get; set; }
        [From(2)] public string MiddleName { get; set; }
        [From(3)] public string Surname { get; set; }
        [From(4)] public string Gender { get; set; }
        [From(5)] public string Title { get; set; }
        [From(6)] public DateTime? DoB { get; set; }
        [From(7)] [FK("MaritalType", required : true)] public string MaritalType { get; set; }
        [From(8)] public string HomePhone { get; set; }
        [From(9)] public string WorkPhone { get; set; }
        [From(10)] public string MobilePhone { get; set; }
        [From(11)] public string Email { get; set; }
        [From(12)] [FK("AddressType", required : true)] public string BillingAddressType { get; set; }

        public void SetGender(string value, Connection conn)
        {
            // The stored Gender is whatever SetGenderBase returns for the raw text, not the text
            // itself.
            Gender = SetGenderBase(value, conn);
        }

        /// <summary>
        /// Each read of this property builds a new DataChecker for Person.
        /// </summary>
        public static DataChecker FK => new DataChecker<Person>(@"Unknown <fname> '<value>'");
    }

    public class PersonAddress : BasicBase
    {
        [From(0)][FK(typeof(Person), required : true)] public string PersonId { get; set; }
        [From(1)][FK("AddressType", required : true)] public string AddressTypeCode { get; set; }
        [From(2)] public string Address1 { get; set; }
        [From(3)] public string Address2 { get; set; }
        [From(4)] public string Address3 { get; set; }
        [From(5)] public string SuburbCode { get; set; }
        [From(6)] public string PostCode { get; set; }
        [From(7)] public string PhoneNumber { get; set; }
        [From(8)] public string PhoneNumber2 { get; set; }
        [From(9)] public string PhoneNumber3 { get; set; }

        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            // Both values are passed together with expressions naming PostCode and SuburbCode, so
            // the helper has a property to attach each value's error to.
            ValidateSuburb(conn, PostCode, SuburbCode, () => PostCode, () => SuburbCode);
        }
    }

    public class SecurityGroup : BasicBase
    {
        [From(0)][Uniq] public string Code { get; set; }
        [From(1)] public string Description { get; set; }
        [From(2)] public string WindowsGroup { get; set; }

        public static DataChecker FK => new DataChecker<SecurityGroup>(@"Unknown <fname> '<value>'");
    }

    /// <summary>
    /// Has no Uniq property and no FK checker, unlike Person and SecurityGroup.
    /// </summary>
    public class Suburb : BasicBase
    {
        [From(0)] public string SuburbName { get; set; }
        [From(1)] [FK("StateType", required : true)] public string State { get; set; }
        [From(2)] public string PostCode { get; set; }
        [From(3)] public string City { get; set; }
        [From(4)] public string Comments { get; set; }
        [From(5)] public string DeliveryOffice { get; set; }
        /// <summary>
        /// Type and PostCodeBook are nullable chars with required DbEnum defaults 'P' and 'Y'.
        /// </summary>
        [From(6)][DbEnum('P', required : true)] public char? Type { get; set; }
        [From(7)][DbEnum('Y', required : true)] public char? PostCodeBook { get; set; }
        [From(8)] public string ParcelZone { get; set; }
        [From(9)] public string PreSortIndicator { get; set; }
    }
}
