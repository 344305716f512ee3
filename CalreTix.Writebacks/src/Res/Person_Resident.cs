/*
 * Holds a resident's person fields at From(0) to From(13), skipping From(8), which ResResident
 * uses for Religion; ResResident embeds this class through its [Inner] Person property. PersonId
 * is the Uniq key, and it is the value ResResident's FK checker looks up through p.PersonId.
 */
using System;
using md.Library;
using md.Types;


namespace CalreTix.Writebacks.Res
{
    public class Person_Resident : BasicBase
    {
        [From(0), Uniq]
        public string PersonId { get; set; }

        [From(1)]
        public string FirstName { get; set; }

        [From(2)]
        public string MiddleName { get; set; }

        [From(3)]
        public string Surname { get; set; }

        [From(4)]
        public string Gender { get; set; }

        [From(5)]
        public string Title { get; set; }

        [From(6)]
        public DateTime? DoB { get; set; }

        [From(7), FK("MaritalType", true)]
        public string MaritalType { get; set; }

        [From(9)]
        public string HomePhone { get; set; }

        [From(10)]
        public string WorkPhone { get; set; }

        [From(11)]
        public string MobilePhone { get; set; }

        [From(12)]
        public string Email { get; set; }

        [From(13), FK("AddressType", true)]
        public string BillingAddressType { get; set; }

        /// <summary>
        /// Passes the raw gender text through SetGenderBase and stores whatever it returns.
        /// </summary>
        public void SetGender(string value, Connection conn)
        {
            Gender = SetGenderBase(value, conn);
        }

        public static DataChecker FK
        {
            get
            {
                // This message names the person only by <value> and has no <fname> placeholder.
                return new DataChecker<Person_Resident>("Unknown Person '<value>'");
            }
        }
    }
}
