/*
 * Describes one cost-centre record as a flat list of string properties, each tagged with a From
 * position running without gaps from 0 to 50. Most properties also carry an FK attribute naming
 * the type or table whose code the value must match. Code is the only property marked Uniq. The
 * static FK property supplies a DataChecker for this type, and its message names the field and the
 * value that could not be matched.
 */
using md.Types;

using CalreTix.Writebacks.Pay;
using CalreTix.Writebacks.Leg;
using CalreTix.Writebacks.Crd;
using md.Library;
using CalreTix.Writebacks.Common;

namespace CalreTix.Writebacks.Pay
{
    #region PayCostCentre bespoke
    public class PayCostCentre : BasicBase
    {
        /// <summary>
        /// Code is the only Uniq property in the class; every other property is either descriptive
        /// text or a code that refers to another record.
        /// </summary>
        [From(0)]
        [Uniq]
        public string Code { get; set; }

        [From(1)]
        public string Description { get; set; }

        /// <summary>
        /// The group is named by the string "PayCostCentreGroup" rather than by typeof; the
        /// PayCostCentreGroup class in this namespace has Code as its only Uniq property.
        /// </summary>
        [From(2)]
        [FK("PayCostCentreGroup", true)]
        public string PayCostCentreGroupCode { get; set; }

        /// <summary>
        /// Positions 3 to 7 hold five CrdAnalysis references, one each for award, employer, FB,
        /// gross and SGC. Each passes true as the FK's second argument, as every FK attribute in
        /// these classes does.
        /// </summary>
        [From(3)]
        [FK(typeof(CrdAnalysis), true)]
        public string CrdAnalysisCodeAward { get; set; }

        [From(4)]
        [FK(typeof(CrdAnalysis), true)]
        public string CrdAnalysisCodeEmployer { get; set; }

        [From(5)]
        [FK(typeof(CrdAnalysis), true)]
        public string CrdAnalysisCodeFB { get; set; }

        [From(6)]
        [FK(typeof(CrdAnalysis), true)]
        public string CrdAnalysisCodeGross { get; set; }

        [From(7)]
        [FK(typeof(CrdAnalysis), true)]
        public string CrdAnalysisCodeSGC { get; set; }

        /// <summary>
        /// Held and Liab, at positions 8 and 9, are separate LegAccount references, distinct from
        /// the numbered LegAccountCode01 to 32 run further down.
        /// </summary>
        [From(8)]
        [FK(typeof(LegAccount), true)]
        public string LegAccountCodeHeld { get; set; }

        [From(9)]
        [FK(typeof(LegAccount), true)]
        public string LegAccountCodeLiab { get; set; }

        [From(10)]
        [FK(typeof(LegCompany), true)]
        public string LegCompanyCodeBS { get; set; }

        [From(11)]
        [FK(typeof(LegCompany), true)]
        public string LegCompanyCodePL { get; set; }

        /// <summary>
        /// OrganisationCode refers to Organisation, while the three OrganisationCode variants that
        /// follow refer to CrdSupplier, so a code valid for one need not be valid for the others.
        /// </summary>
        [From(12)]
        [FK(typeof(Organisation), true)]
        public string OrganisationCode { get; set; }

        [From(13)]
        [FK(typeof(CrdSupplier), true)]
        public string OrganisationCodeFB { get; set; }

        [From(14)]
        [FK(typeof(CrdSupplier), true)]
        public string OrganisationCodeNetPay { get; set; }

        [From(15)]
        [FK(typeof(CrdSupplier), true)]
        public string OrganisationCodeTax { get; set; }

        /// <summary>
        /// Two PayBankAccount references sit at 16 and 17, the second marked FB like the other FB
        /// variants.
        /// </summary>
        [From(16)]
        [FK(typeof(PayBankAccount), true)]
        public string PayBankAccountCode { get; set; }

        [From(17)]
        [FK(typeof(PayBankAccount), true)]
        public string PayBankAccountCodeFB { get; set; }

        /// <summary>
        /// External at position 18 carries no FK attribute, so its value is tied to no other record
        /// type.
        /// </summary>
        [From(18)]
        public string External { get; set; }

        /// <summary>
        /// The numbered accounts follow a fixed offset: LegAccountCodeNN sits at From(18 + NN). So
        /// LegAccountCode01 is at 19, LegAccountCode10 at 28 and LegAccountCode32 at 50. Inserting
        /// a property in the middle would break that arithmetic for every later one.
        /// </summary>
        [From(19)]
        [FK(typeof(LegAccount), true)]
        public string LegAccountCode01 { get; set; }

        [From(20)]
        [FK(typeof(LegAccount), true)]
        public string LegAccountCode02 { get; set; }

        [From(21)]
        [FK(typeof(LegAccount), true)]
        public string LegAccountCode03 { get; set; }

        [From(22)]
        [FK(typeof(LegAccount), true)]
        public string LegAccountCode04 { get; set; }

        [From(23)]
        [FK(typeof(LegAccount), true)]
        public string LegAccountCode05 { get; set; }

        [From(24)]
        [FK(typeof(LegAccount), true)]
        public string LegAccountCode06 { get; set; }

        [From(25)]
        [FK(typeof(LegAccount), true)]
        public string LegAccountCode07 { get; set; }

        [From(26)]
        [FK(typeof(LegAccount), true)]
        public string LegAccountCode08 { get; set; }

        [From(27)]
        [FK(typeof(LegAccount), true)]
        public string LegAccountCode09 { get; set; }

        [From(28)]
        [FK(typeof(LegAccount), true)]
        public string LegAccountCode10 { get; set; }

        [From(29)]
        [FK(typeof(LegAccount), true)]
        public string LegAccountCode11 { get; set; }

        [From(30)]
        [FK(typeof(LegAccount), true)]
        public string LegAccountCode12 { get; set; }

        [From(31)]
        [FK(typeof(LegAccount), true)]
        public string LegAccountCode13 { get; set; }

        [From(32)]
        [FK(typeof(LegAccount), true)]
        public string LegAccountCode14 { get; set; }

        [From(33)]
        [FK(typeof(LegAccount), true)]
        public string LegAccountCode15 { get; set; }

        [From(34)]
        [FK(typeof(LegAccount), true)]
        public string LegAccountCode16 { get; set; }

        [From(35)]
        [FK(typeof(LegAccount), true)]
        public string LegAccountCode17 { get; set; }

        [From(36)]
        [FK(typeof(LegAccount), true)]
        public string LegAccountCode18 { get; set; }

        [From(37)]
        [FK(typeof(LegAccount), true)]
        public string LegAccountCode19 { get; set; }

        [From(38)]
        [FK(typeof(LegAccount), true)]
        public string LegAccountCode20 { get; set; }

        [From(39)]
        [FK(typeof(LegAccount), true)]
        public string LegAccountCode21 { get; set; }

        [From(40)]
        [FK(typeof(LegAccount), true)]
        public string LegAccountCode22 { get; set; }

        [From(41)]
        [FK(typeof(LegAccount), true)]
        public string LegAccountCode23 { get; set; }

        [From(42)]
        [FK(typeof(LegAccount), true)]
        public string LegAccountCode24 { get; set; }

        [From(43)]
        [FK(typeof(LegAccount), true)]
        public string LegAccountCode25 { get; set; }

        [From(44)]
        [FK(typeof(LegAccount), true)]
        public string LegAccountCode26 { get; set; }

        [From(45)]
        [FK(typeof(LegAccount), true)]
        public string LegAccountCode27 { get; set; }

        [From(46)]
        [FK(typeof(LegAccount), true)]
        public string LegAccountCode28 { get; set; }

        [From(47)]
        [FK(typeof(LegAccount), true)]
        public string LegAccountCode29 { get; set; }

        [From(48)]
        [FK(typeof(LegAccount), true)]
        public string LegAccountCode30 { get; set; }

        [From(49)]
        [FK(typeof(LegAccount), true)]
        public string LegAccountCode31 { get; set; }

        [From(50)]
        [FK(typeof(LegAccount), true)]
        public string LegAccountCode32 { get; set; }

        /// <summary>
        /// A new DataChecker&lt;PayCostCentre&gt; is built on every read of FK. Its message
        /// template carries &lt;fname&gt; and &lt;value&gt; placeholders for the field name and the
        /// value that was not found.
        /// </summary>
        public static DataChecker FK { get { return new DataChecker<PayCostCentre>("Unknown <fname> '<value>'"); } }
    }

    #endregion
}
