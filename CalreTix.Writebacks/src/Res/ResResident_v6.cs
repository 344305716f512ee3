/*
 * Declares the v6 resident writeback: ResResident_v6 nests a Person_Resident_v6, a
 * ResResidentAccomHist_v6 and a ResResidentAHRCS_v6 through [Inner] properties. Unlike the basic
 * layout, the person and resident fields interleave in From positions, with Religion at 8 among
 * the person fields and the person's Overwrite flag at 65. After construction, the resident passes
 * PostConstructionProcess on to each nested object that is present. Validation pairs the enteral
 * and extra-service start dates with their values, checks suburb against postcode and, when
 * Overwrite is N, rejects an existing PersonId.
 */
using md.Types.Writeback;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace CalreTix.Writebacks.Res
{
    public class ResResident_v6 : BasicBase
    {
        [Inner]
        public Person_Resident_v6 Person { get; set; }
        [Inner]
        public ResResidentAccomHist_v6 ResResidentAccomHist { get; set; }
        [Inner]
        public ResResidentAHRCS_v6 ResResidentAHRCS { get; set; }
        /// <summary>
        /// Sits at From position 8, inside the run that the nested Person_Resident_v6 uses (0–7 and
        /// 9–13).
        /// </summary>
        [From(8), FK("ResReligion", true)]
        public string Religion { get; set; }
        [From(14)]
        public string Address1 { get; set; }
        [From(15)]
        public string Address2 { get; set; }
        [From(16)]
        public string Address3 { get; set; }
        [From(17)]
        public string Suburb { get; set; }
        [From(18)]
        public string PostCode { get; set; }
        [From(19)]
        public string CareRecipientId { get; set; }
        [From(20), FK("ResBillingType", true)]
        public string BillingType { get; set; }
        [From(21)]
        public DateTime? AdmittedDate { get; set; }
        [From(22)]
        public string PensionNumber { get; set; }
        [From(23)]
        public string MedicareNumber { get; set; }
        [From(25), FK(typeof(ResLocation), isNullable: true)]
        public string LocationCode { get; set; }
        [From(27)]
        public DateTime? PreEntryDate { get; set; }
        [From(44), FK(typeof(ResTransType), isNullable: true)]
        public string AccommodationChargeTransTypeCode { get; set; }
        [From(45)]
        public string BillingPhoneContact { get; set; }
        [From(46)]
        public DateTime? EnteralStartDate { get; set; }
        [From(47)]
        public int? EnteralFeeding { get; set; }
        [From(48)]
        public DateTime? ExtraServiceStartDate { get; set; }
        [From(49), FK("ResExtraServiceRate", true)]
        public string ExtraServiceCode { get; set; }
        [From(52)]
        public string BankAccountName { get; set; }
        [From(53)]
        public string BankAccountNumber { get; set; }
        [From(54), FK(typeof(PayBank), isNullable: true)]
        public string BSB { get; set; }
        [From(55), DbEnum]
        public int? TransFromChange { get; set; }
        [From(56), DbEnum]
        public int? TransToChange { get; set; }
        [From(57), DbEnum]
        public int? TransFromBank { get; set; }
        [From(58), DbEnum]
        public int? TransToBank { get; set; }
        [From(59), DbEnum]
        public int? TransToCash { get; set; }
        [From(60), DbEnum]
        public int? TransBetweenAccoms { get; set; }

        /// <summary>
        /// Delegates to the single-argument SetBSB overload. As in ResResident_Basic, the
        /// connection is unused.
        /// </summary>
        public void SetBSB(string value, Connection conn) => BSB = SetBSB(value);

        /// <summary>
        /// Each ValidateAllOrNothing call takes a start date and the value it dates as one group:
        /// EnteralStartDate with EnteralFeeding, and ExtraServiceStartDate with ExtraServiceCode.
        /// The suburb check runs after both.
        /// </summary>
        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            this.ValidateAllOrNothing(conn, () => EnteralStartDate, () => EnteralFeeding);
            this.ValidateAllOrNothing(conn, () => ExtraServiceStartDate, () => ExtraServiceCode);

            ValidateSuburbPostCode(conn);
        }

        /// <summary>
        /// Follows the same rule as ResResident_Basic: the exact Suburb and PostCode pair must
        /// exist together in the Suburb table, or an error is attached to Suburb.
        /// </summary>
        private void ValidateSuburbPostCode(Connection conn)
        {
            var result = conn.FetchCount("SELECT COUNT(*) FROM Suburb WHERE PostCode = ? AND Suburb = ?", cm => (cm.AddParam("@PostCode", PostCode)).AddParam("@Suburb", Suburb));
            if (result > 0)
                return;

            conn.AddError(this, () => Suburb, $"Suburb '{Suburb}' and PostCode '{PostCode}' is not valid.");
        }

        /// <summary>
        /// Resolves value through a LookupChecker against EnteralOxygen and ResResidentAHEntOxy and
        /// stores the returned int? in EnteralFeeding. OnValidate then pairs that value with
        /// EnteralStartDate.
        /// </summary>
        public void SetEnteralFeeding(string value, Connection conn)
        {
            EnteralFeeding = new LookupChecker(this, conn, "EnteralOxygen", "ResResidentAHEntOxy", false, false).Check(value, ()=> EnteralFeeding);
        }

        /// <summary>
        /// Matches ResResident_Basic.FK: each access builds a new DataChecker over Person rows that
        /// have a ResResident row.
        /// </summary>
        public static DataChecker FK { get { return new DataChecker("Person p INNER JOIN ResResident r ON p.PersonUniq = r.PersonUniq", "p.PersonId", "Unknown Resident '<value>'"); } }

        /// <summary>
        /// Base processing runs first, then Person, ResResidentAccomHist and ResResidentAHRCS in
        /// that order, each receiving the same connection and source record. The null-conditional
        /// calls skip any nested object that is null.
        /// </summary>
        public override void PostConstructionProcess(Connection conn, DataRecordItem source)
        {
            base.PostConstructionProcess(conn, source);
            Person?.PostConstructionProcess(conn, source);
            ResResidentAccomHist?.PostConstructionProcess(conn, source);
            ResResidentAHRCS?.PostConstructionProcess(conn, source);
        }
    }

    public class Person_Resident_v6 : BasicBase
    {
        /// <summary>
        /// Belongs to the person but is read from position 65, after every resident field.
        /// SetOverwrite and the duplicate check work as in Person_Resident_Basic.
        /// </summary>
        [From(65)]
        public string Overwrite { get; set; }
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

        public void SetGender(string value, Connection conn)
        {
            Gender = SetGenderBase(value, conn);
        }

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
        /// Only an Overwrite of exactly "N" triggers the count. Any existing Person row with the
        /// same PersonId, resident or not, then adds an error on Overwrite.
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
}
