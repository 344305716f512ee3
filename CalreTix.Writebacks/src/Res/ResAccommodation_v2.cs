/*
 * Describes one accommodation record read from columns 0 to 33 of a source row. Its foreign-key
 * attributes tie it to transaction types, bank entries, services, companies and ledger accounts,
 * and a companion fee-type record is keyed by accommodation code. Setter methods take raw text and
 * a Connection and convert it before it reaches the typed properties: the include flags accept
 * Yes, Y, No or N in any case, and the bank BSB passes through SetBSB. SetupIncludeFlag gives the
 * three integer flags one shared mapping, while IncludeFirstDay has its own because it is a
 * string.
 */
using System;
using System.Linq.Expressions;

namespace CalreTix.Writebacks.Res
{
    public class ResAccommodation_v2 : BasicBase
    {
        [From(0), Uniq]
        public string Code { get; set; }

        [From(1)]
        public string Description { get; set; }

        [From(2), FK(typeof(ResTransType), true)]
        public string ResTransTypeCode { get; set; }

        /// <summary>
        /// Held as text rather than int? like the other include flags, which is why
        /// SetIncludeFirstDay builds a string-valued conversion instead of calling
        /// SetupIncludeFlag.
        /// </summary>
        [From(3)]
        public string IncludeFirstDay { get; set; }

        [From(4)]
        public int? IncludeLastDay { get; set; }

        [From(5)]
        public DateTime? PeriodStart { get; set; }

        [From(6)]
        public DateTime? PeriodEnd { get; set; }

        [From(7)]
        public string WardType { get; set; }

        [From(8), FK(typeof(PayBank), true)]
        public string PayBankBSB { get; set; }

        [From(9)]
        public string DDTAcctNumber { get; set; }

        [From(10)]
        public string DDTAcctName { get; set; }

        [From(11), DbEnum]
        public int? PeriodType { get; set; }

        [From(12)]
        public int? RCSIncludeFirstDay { get; set; }

        [From(13)]
        public int? RCSIncludeLastDay { get; set; }

        [From(14)]
        public DateTime? RCSStart { get; set; }

        [From(15)]
        public string Address1DVA { get; set; }

        [From(16)]
        public string ServiceName { get; set; }

        [From(17), FK(typeof(ResService), true)]
        public string ServiceRacsNumber { get; set; }

        [From(18), FK(typeof(Leg.LegCompany), true)]
        public string LegCompanyCodePL { get; set; }

        [From(19), FK(typeof(Leg.LegCompany), true)]
        public string LegCompanyCodeBS { get; set; }

        [From(20), FK(typeof(Leg.LegAccount), true)]
        public string LegAccountCodeDR { get; set; }

        [From(21), FK(typeof(Leg.LegAccount), true)]
        public string LegAccountCodeCR { get; set; }

        [From(22), FK(typeof(Leg.LegAccount), true)]
        public string LegAccountCodeGST { get; set; }

        [From(23), FK("ResResidentialType", true)]
        public string ResidentialTypeId { get; set; }

        [From(24), FK("PayBankAccountTransferSettings", true)]
        public string PayBankAccountTransferSettingsID { get; set; }

        /// <summary>
        /// From column 25 onward the ledger account links are declared with
        /// FK(typeof(Leg.LegAccount)) alone, without the second true argument the earlier links
        /// carry.
        /// </summary>
        [From(25), FK(typeof(Leg.LegAccount))]
        public string DefaultDebtor { get; set; }

        [From(26), FK(typeof(Leg.LegAccount))]
        public string DefaultLiability { get; set; }

        [From(27), FK(typeof(Leg.LegAccount))]
        public string DefaultLiabilityCDC { get; set; }

        [From(28), FK(typeof(Leg.LegAccount))]
        public string BondsDebtor { get; set; }

        [From(29), FK(typeof(Leg.LegAccount))]
        public string BondsLiability { get; set; }

        [From(30), FK(typeof(Leg.LegAccount))]
        public string RACLumpSumDebtor { get; set; }

        [From(31), FK(typeof(Leg.LegAccount))]
        public string RACLumpSumLiability { get; set; }

        [From(32), FK(typeof(Leg.LegAccount))]
        public string OtherDebtor { get; set; }

        [From(33), FK(typeof(Leg.LegAccount))]
        public string OtherLiability { get; set; }

        /// <summary>
        /// The connection argument is not used; the raw text goes through SetBSB and its result is
        /// stored directly.
        /// </summary>
        public void SetPayBankBSB(string value, Connection conn)
        {
            PayBankBSB = SetBSB(value);
        }

        /// <summary>
        /// Matching ignores case, so input "y" or "YES" stores "1" and "n" stores "0"; the Null
        /// call supplies "0" as the value paired with missing input.
        /// </summary>
        public void SetIncludeFirstDay(string value, Connection conn)
        {
            this.CreateConversion(conn, () => IncludeFirstDay)
                    .Null("0")
                    .Add("1", "Yes", "Y")
                    .Add("0", "No", "N")
                    .Convert(this, value, addNulls: true, ignoreCase: true);
        }

        public void SetIncludeLastDay(string value, Connection conn)
        {
            this.SetupIncludeFlag(conn, () => IncludeLastDay)
                    .Convert(this, value, addNulls: true, ignoreCase: true);
        }

        public void SetRCSIncludeFirstDay(string value, Connection conn)
        {
            this.SetupIncludeFlag(conn, () => RCSIncludeFirstDay)
                    .Convert(this, value, addNulls: true, ignoreCase: true);
        }

        public void SetRCSIncludeLastDay(string value, Connection conn)
        {
            this.SetupIncludeFlag(conn, () => RCSIncludeLastDay)
                    .Convert(this, value, addNulls: true, ignoreCase: true);
        }
        
        /// <summary>
        /// Returns the unfinished builder so each caller can pick its own property and end with
        /// Convert. The mapping is 1 for Yes/Y, 0 for No/N and 0 as the Null value, so a change
        /// here alters IncludeLastDay, RCSIncludeFirstDay and RCSIncludeLastDay together.
        /// </summary>
        private DisplayValueConverter<int?> SetupIncludeFlag(Connection conn, Expression<Func<int?>> property)
        {
            return this.CreateConversion<int?>(conn, property)
                       .Null(0)
                       .Add(1, "Yes", "Y")
                       .Add(0, "No", "N");
        }

        /// <summary>
        /// Each read creates a new DataChecker typed on ResAccommodation, with an error template
        /// holding &lt;fname&gt; and &lt;value&gt; placeholders.
        /// </summary>
        public static DataChecker FK
        {
            get { return new DataChecker<ResAccommodation>("Unknown <fname> '<value>'"); }
        }
    }

    /// <summary>
    /// Links one accommodation code to one transaction type with a fee type enum; both codes carry
    /// foreign-key attributes.
    /// </summary>
    public class ResAccommodationFeeType : BasicBase
    {
        [From(0), DbEnum(0)]
        public int? FeeType { get; set; }

        [From(1), FK(typeof(ResAccommodation), true)]
        public string AccommodationCode { get; set; }

        [From(2), FK(typeof(ResTransType), true)]
        public string TransTypeCode { get; set; }
    }    
}
