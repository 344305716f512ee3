/*
 * Builds one resident record from four classes: this one plus the [Inner] Person,
 * ResResidentAccomHist and ResResidentAHRCS parts. Their From indices interleave to cover 0 to 62
 * with no index used twice. Person takes 0 to 7 and 9 to 13. This class takes 8, 14 to 23, 25, 27,
 * 43, 45 to 50 and 54 to 62. The accommodation history takes 24, 26, 28 to 32, 51 and 52, and the
 * RCS part takes 33 to 42, 44 and 53.
 */
using System;
using System.Collections.Generic;
using md.Types;
using System.Reflection;
using md.Library;


namespace CalreTix.Writebacks.Res
{
    public class ResResident : BasicBase
    {
        [Inner]
        public Person_Resident Person { get; set; }

        /// <summary>
        /// History of all accommodation LOCATION entries for the resident.
        /// </summary>
        [Inner]
        public ResResidentAccomHist_All ResResidentAccomHist { get; set; }

        /// <summary>
        /// History of all accommodation RCS entries for the resident.
        /// </summary>
        [Inner]
        public ResResidentAHRCS_All ResResidentAHRCS { get; set; }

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

        [From(18), FK("PostCode", true)]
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
        
        /// <summary>
        /// CURRENT location for this resident
        /// </summary>
        [From(25), FK(typeof(ResLocation), true)]
        public string LocationCode { get; set; }

        [From(27)]
        public DateTime? PreEntryDate { get; set; }

        [From(43)]
        public DateTime? AccommodationChargeStartDate { get; set; }

        [From(45), FK(typeof(ResTransType), true)]
        public string AccommodationChargeTransTypeCode { get; set; }

        [From(46)]
        public string BillingPhoneContact { get; set; }

        [From(47)]
        public DateTime? EnteralStartDate { get; set; }

        [From(48)]
        public int? EnteralFeeding { get; set; }

        [From(49)]
        public DateTime? ExtraServiceStartDate { get; set; }

        [From(50), FK("ResExtraServiceRate", true)]
        public string ExtraServiceCode { get; set; }

        [From(54)]
        public string BankAccountName { get; set; }
        [From(55)]
        public string BankAccountNumber { get; set; }
        [From(56), FK(typeof(PayBank), true)]
        public string BSB { get; set; }

        [From(57), DbEnum]
        public int? TransFromChange { get; set; }

        [From(58), DbEnum]
        public int? TransToChange { get; set; }

        [From(59), DbEnum]
        public int? TransFromBank { get; set; }

        [From(60), DbEnum]
        public int? TransToBank { get; set; }

        [From(61), DbEnum]
        public int? TransToCash { get; set; }

        [From(62), DbEnum]
        public int? TransBetweenAccoms { get; set; }


        /// <summary>
        /// Delegates to the one-argument SetBSB overload, not to itself, and stores its result;
        /// conn is not used here.
        /// </summary>
        public void SetBSB(string value, Connection conn)
        {
            this.BSB = SetBSB(value);
        }

        protected override void OnValidate(Connection conn, System.Collections.Generic.Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            // Pairs EnteralStartDate with EnteralFeeding and ExtraServiceStartDate with
            // ExtraServiceCode, and checks each pair separately.
            this.ValidateAllOrNothing(conn, () => EnteralStartDate, () => EnteralFeeding);
            this.ValidateAllOrNothing(conn, () => ExtraServiceStartDate, () => ExtraServiceCode);
        }

        public void SetEnteralFeeding(string value, Connection conn)
        {
            // Runs the raw text through a LookupChecker built on this writeback, the connection
            // and the two lookup names given, then stores the int? it returns in EnteralFeeding.
            // The expression tells the checker which property it serves.
            this.EnteralFeeding = new LookupChecker(this, conn, "EnteralOxygen", "ResResidentAHEntOxy").Check(value, () => EnteralFeeding);
        }

        public static DataChecker FK
        {
            get
            {
                // Unlike the generic checkers, this one names its own join: a resident is found by
                // the PersonId of the Person row joined on PersonUniq. That is why
                // ResResidentBillRateHist and ResResidentStandJournal key on PersonId.
                return new DataChecker("Person p INNER JOIN ResResident r ON p.PersonUniq = r.PersonUniq", "p.PersonId", "Unknown Resident '<value>'", "");
            }
        }
    }
}
