/*
 * Declares the basic resident writeback: ResResident_Basic holds the resident fields and nests a
 * Person_Resident_Basic and a ResResidentAccomHist_Basic through [Inner] properties. Their From
 * positions run without gaps across the three classes: 0–13 for the person, 14–34 for the resident
 * and 35–40 for the stay. Together they cover positions 0 to 40 of one record. Validation checks
 * the suburb and postcode pair and, when Overwrite is N, rejects a PersonId already in Person.
 * ResResidentAdmission is a separate two-field record.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace CalreTix.Writebacks.Res
{
    public class ResResident_Basic : BasicBase
    {
        [Inner]
        public Person_Resident_Basic Person { get; set; }
        [Inner]
        public ResResidentAccomHist_Basic ResResidentAccomHist { get; set; }
        [From(14), FK("ResReligion", true)]
        public string Religion { get; set; }
        [From(15)]
        public string Address1 { get; set; }
        [From(16)]
        public string Address2 { get; set; }
        [From(17)]
        public string Address3 { get; set; }
        [From(18)]
        public string Suburb { get; set; }
        [From(19)]
        public string PostCode { get; set; }
        [From(20), FK("ResBillingType", true)]
        public string BillingType { get; set; }

        [From(21)]
        public DateTime? AdmittedDate { get; set; }
        [From(22)]
        public string PensionNumber { get; set; }
        [From(23)]
        public string MedicareNumber { get; set; }

        [From(24)]
        public DateTime? PreEntryDate { get; set; }
        [From(25)]
        public string BillingPhoneContact { get; set; }
        [From(26)]
        public string BankAccountName { get; set; }
        [From(27)]
        public string BankAccountNumber { get; set; }
        [From(28), FK(typeof(PayBank), isNullable: true)]
        public string BSB { get; set; }

        [From(29), DbEnum]
        public int? TransFromChange { get; set; }
        [From(30), DbEnum]
        public int? TransToChange { get; set; }
        [From(31), DbEnum]
        public int? TransFromBank { get; set; }
        [From(32), DbEnum]
        public int? TransToBank { get; set; }
        [From(33), DbEnum]
        public int? TransToCash { get; set; }
        [From(34), DbEnum]
        public int? TransBetweenAccoms { get; set; }

        /// <summary>
        /// Delegates to the single-argument SetBSB overload and stores what it returns. The
        /// connection argument is not used.
        /// </summary>
        public void SetBSB(string value, Connection conn) => BSB = SetBSB(value);

        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            ValidateSuburbPostCode(conn);
        }

        /// <summary>
        /// Accepts the pair only if the Suburb table holds at least one row with this exact
        /// PostCode and Suburb together. A valid suburb under a different postcode still fails, and
        /// the error is attached to Suburb.
        /// </summary>
        private void ValidateSuburbPostCode(Connection conn)
        {
            // PostCode is added before Suburb to match the order of the two ? placeholders.
            var result = conn.FetchCount("SELECT COUNT(*) FROM Suburb WHERE PostCode = ? AND Suburb = ?", cm => (cm.AddParam("@PostCode", PostCode)).AddParam("@Suburb", Suburb));
            if (result > 0)
                return;

            conn.AddError(this, () => Suburb, $"Suburb '{Suburb}' and PostCode '{PostCode}' is not valid.");
        }

        /// <summary>
        /// Builds a new DataChecker on each access. It looks up PersonId values among Person rows
        /// that also have a ResResident row, and its message carries a '&lt;value&gt;' token.
        /// </summary>
        public static DataChecker FK { get { return new DataChecker("Person p INNER JOIN ResResident r ON p.PersonUniq = r.PersonUniq", "p.PersonId", "Unknown Resident '<value>'"); } }
    }

    public class Person_Resident_Basic : BasicBase
    {
        /// <summary>
        /// ValidatePersonIdOverwrite compares this with the literal "N", so the duplicate check
        /// runs only when SetOverwrite leaves N in exactly that form.
        /// </summary>
        [From(0)]
        public string Overwrite { get; set; }
        [From(1), Uniq]
        public string PersonId { get; set; }
        [From(2)]
        public string FirstName { get; set; }
        [From(3)]
        public string MiddleName { get; set; }
        [From(4)]
        public string Surname { get; set; }
        [From(5)]
        public string Gender { get; set; }
        [From(6)]
        public string Title { get; set; }
        [From(7)]
        public DateTime? DoB { get; set; }
        [From(8), FK("MaritalType", true)]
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

        public void SetGender(string value, Connection conn)
        {
            Gender = SetGenderBase(value, conn);
        }

        /// <summary>
        /// Registers the Y/Yes and N/No spellings and converts value onto Overwrite.
        /// </summary>
        public void SetOverwrite(string value, Connection conn)
        {
            this.CreateConversion(conn, () => Overwrite)
                .Add("Y", "Yes", "Y")
                .Add("N", "No", "N")
                .Convert(this, value, tryDirectString: true, emptyIsDefault: true);
        }

        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            base.OnValidate(conn, dataCheckerCache);
            ValidatePersonIdOverwrite(conn);
        }

        /// <summary>
        /// Runs only when Overwrite is exactly "N"; null, empty or Y skips the lookup. The count
        /// covers every Person row with this PersonId, not only residents. Any match adds an error
        /// on Overwrite telling the user to switch it to Yes.
        /// </summary>
        private void ValidatePersonIdOverwrite(Connection conn)
        {
            if (Overwrite == "N")
            {
                var result = conn.FetchCount("SELECT COUNT(*) FROM Person WHERE PersonId = ?", cmd => cmd.AddParam("PersonId", PersonId));
                if (result >= 1)
                    conn.AddError(this, () => Overwrite, $"Person Id '{PersonId}' already exists. Set Overwrite to Yes to overwrite existing data.");
            }

        }
    }

    /// <summary>
    /// Supplies the stay fields at From positions 35 to 40 of the same record as the enclosing
    /// resident.
    /// </summary>
    public class ResResidentAccomHist_Basic : BasicBase
    {
        [From(35), FK(typeof(ResAccommodation), isNullable: true)]
        public string AccomCode { get; set; }
        [From(36), FK("ResEntryType", true)]
        public string EntryType { get; set; }
        [From(37)]
        public DateTime? BillingEndDate { get; set; }
        [From(38)]
        public DateTime? DepartureDate { get; set; }
        [From(39), FK("ResDepartureType", true)]
        public string DepartureReasonCode { get; set; }
        [From(40), DbEnum(0)]
        public int AdmissionPeriod { get; set; }
    }

    /// <summary>
    /// Stands apart from the nested resident classes, with its own From positions starting again at
    /// 0.
    /// </summary>
    public class ResResidentAdmission : BasicBase
    {
        [From(0)]
        public string PersonId { get; set; }
        [From(1)]
        public string AdmissionNumber { get; set; }   
    }
}
