/*
 * Maps an employee pay record, adds residency and tax-declaration fields, and derives two codes
 * from them: a tax table code and a six-character tax treatment code. PostConstructionProcess
 * computes both codes, keeps them in private properties, and copies each into TaxCode or
 * TaxTreatmentCode only when that field is blank. OnValidate then checks the cessation code
 * against the termination reason and compares each stored code with its calculated value, adding
 * an error on any mismatch. Both calculations check the tax file number with a weighted checksum,
 * and three fixed numbers are accepted as valid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace CalreTix.Writebacks.Pay
{
    public class PayEmployee_v3 : BasicBase
    {
        /// <summary>
        /// These values must match the numbers stored in ResidencyStatus.
        /// </summary>
        private const int RESIDENCY_AUST = 0;
        private const int RESIDENCY_FOREIGN = 1;
        private const int RESIDENCY_WHM = 2;

        /// <summary>
        /// Senior category values tested by both calculations. A null category is treated as
        /// SENIOR_NO in the treatment code and matches no case in the tax table.
        /// </summary>
        private const int SENIOR_NO = 0;
        private const int SENIOR_SINGLE = 1;
        private const int SENIOR_ILLNESS = 2;
        private const int SENIOR_COUPLE = 3;

        /// <summary>
        /// Medicare levy increase levels, which become the treatment code's fourth character as X,
        /// 1, 2 or 3.
        /// </summary>
        private const int MC_NO_INCREASE = 0;
        private const int MC_1 = 1;
        private const int MC_1_25 = 2;
        private const int MC_1_5 = 3;

        /// <summary>
        /// Medicare levy exemption levels. MC_HALF and MC_FULL select tax tables 6 and 5 and the
        /// letters H and F in the treatment code.
        /// </summary>
        private const int MC_NOT_EXEMPT = 0;
        private const int MC_HALF = 1;
        private const int MC_FULL = 2;

        /// <summary>
        /// Person is an inner record; the properties below are bound from position 14 onward.
        /// </summary>
        [Inner]
        public Common.Person_v2 Person { get; set; }

        [From(14), FK("PayTaxTable")]
        public string TaxCode { get; set; }

        [From(15), FK("PayPeriodSchedule")]
        public string PeriodScheduleCode { get; set; }

        [From(16)]
        public DateTime? StartDate { get; set; }

        [From(17)]
        public DateTime? TerminationDate { get; set; }

        [From(18)]
        public decimal? ZoneRebate1 { get; set; }
        [From(19)]
        public decimal? ZoneRebate2 { get; set; }

        [From(20)]
        public int? DependantsRebate { get; set; }

        [From(21)]
        public string TaxFileNumber { get; set; }

        /// <summary>
        /// TerminationReason holds the PayTerminationReason description that ValidateCessationCode
        /// looks up.
        /// </summary>
        [From(22), FK("PayTerminationReason")]
        public string TerminationReason { get; set; }

        [From(23), DbEnum(DbEnumCheckType.NotInDb)]
        public int? RoundingFlag { get; set; }

        [From(24)]
        public decimal? ManualTax { get; set; }

        [From(25)]
        public DateTime? RegisteredDate { get; set; }

        [From(26)]
        public string ULR { get; set; }

        [From(27)]
        public int EmpYear { get; set; }

        [From(28), FK("PayEmploymentType")]
        public string EmploymentGroupCode { get; set; }

        [From(29)]
        public string RegisteredNr { get; set; }


        [From(30)]
        public decimal? Report1FB { get; set; }
        [From(31), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Report1FBType { get; set; }
        [From(32), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Report1FBSuper { get; set; }
        [From(33), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Report1FBGross { get; set; }
        [From(34), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Report1FBUnits { get; set; }
        [From(35), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Report1FBIgnore { get; set; }
        [From(36)]
        public decimal? Report2FB { get; set; }
        [From(37), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Report2FBType { get; set; }
        [From(38), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Report2FBSuper { get; set; }
        [From(39), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Report2FBGross { get; set; }
        [From(40), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Report2FBUnits { get; set; }
        [From(41), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Report2FBIgnore { get; set; }
        [From(42)]
        public decimal? Exclude1FB { get; set; }
        [From(43), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Exclude1FBType { get; set; }
        [From(44), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Exclude1FBSuper { get; set; }
        [From(45), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Exclude1FBGross { get; set; }
        [From(46), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Exclude1FBUnits { get; set; }
        [From(47), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Exclude1FBIgnore { get; set; }
        [From(48)]
        public decimal? Exclude2FB { get; set; }
        [From(49), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Exclude2FBType { get; set; }
        [From(50), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Exclude2FBSuper { get; set; }
        [From(51), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Exclude2FBGross { get; set; }
        [From(52), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Exclude2FBUnits { get; set; }
        [From(53), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Exclude2FBIgnore { get; set; }
        [From(54)]
        public decimal? ModuleFB { get; set; }
        [From(55), DbEnum(DbEnumCheckType.NotInDb)]
        public int? ModuleFBType { get; set; }
        [From(56), DbEnum(DbEnumCheckType.NotInDb)]
        public int? ModuleFBSuper { get; set; }
        [From(57), DbEnum(DbEnumCheckType.NotInDb)]
        public int? ModuleFBGross { get; set; }
        [From(58), DbEnum(DbEnumCheckType.NotInDb)]
        public int? ModuleFBUnits { get; set; }
        [From(59), DbEnum(DbEnumCheckType.NotInDb)]
        public int? ModuleFBIgnore { get; set; }
        [From(60), DbEnum(DbEnumCheckType.NotInDb)]
        public int? StdPay { get; set; }
        [From(61), FK("HrmPosition")]
        public string HrmPositionCode { get; set; }
        [From(62), DbEnum(DbEnumCheckType.NotInDb)]
        public int? IgnoreFlag { get; set; }
        [From(63)]
        public decimal? FBMaxAccrue { get; set; }

        [From(64)]
        public decimal? RemitFB { get; set; }
        [From(65), DbEnum(DbEnumCheckType.NotInDb)]
        public int? RemitFBType { get; set; }
        [From(66), DbEnum(DbEnumCheckType.NotInDb)]
        public int? RemitFBUnits { get; set; }
        [From(67)]
        public decimal? SGCRate { get; set; }

        /// <summary>
        /// From here the fields feed the tax calculations. STSL, Spouse and TaxFreeThresholdClaimed
        /// count as set when non-zero, and a null is read as zero.
        /// </summary>
        [From(68), DbEnum(DbEnumCheckType.NotInDb)]
        public int? BasisOfEmployment { get; set; }
        [From(69), DbEnum(DbEnumCheckType.NotInDb)]
        public int? ResidencyStatus { get; set; }
        [From(70), DbEnum(DbEnumCheckType.NotInDb)]
        public int? TaxFreeThresholdClaimed { get; set; }
        [From(71), DbEnum(DbEnumCheckType.NotInDb)]
        public int? STSL { get; set; }
        [From(72), DbEnum(DbEnumCheckType.NotInDb)]
        public int? IncreaseToCoverMedicare { get; set; }
        [From(73), DbEnum(DbEnumCheckType.NotInDb)]
        public int? MedicareLevyExemption { get; set; }
        [From(74), DbEnum(DbEnumCheckType.NotInDb)]
        public int? Spouse { get; set; }
        [From(75), DbEnum(DbEnumCheckType.NotInDb)]
        public int? BelowIncThreshold { get; set; }
        [From(76), DbEnum(DbEnumCheckType.NotInDb)]
        public int? NoOfKids { get; set; }
        [From(77), DbEnum(DbEnumCheckType.NotInDb)]
        public int? SeniorCategory { get; set; }
        /// <summary>
        /// CalculateTaxTreatmentCode compares this value with VOL and SWP.
        /// </summary>
        [From(78), DbEnum("SAW", true)]
        public string IncomeStreamType { get; set; }
        [From(79)]
        public string TaxTreatmentCode { get; set; }
        /// <summary>
        /// CessationCode is a single character that must match the code looked up for
        /// TerminationReason.
        /// </summary>
        [From(80), DbEnum(true)]
        public char? CessationCode { get; set; }

        [From(81)]
        public string ContractorABN { get; set; }

        [From(82), FK("CountryCode")]
        public string CountryCode { get; set; }

        /// <summary>
        /// Both are filled by PostConstructionProcess and read by the validators, so OnValidate
        /// depends on that method having run first; before then both are null.
        /// </summary>
        private string CalculatedTaxTreatmentCode { get; set; }
        private string CalculatedTaxTableCode { get; set; }

        /// <summary>
        /// All three checks run whether or not earlier ones fail, so one record can collect several
        /// errors.
        /// </summary>
        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            base.OnValidate(conn, dataCheckerCache);

            ValidateCessationCode(conn, dataCheckerCache);
            ValidateTaxTableCode(conn, dataCheckerCache);
            ValidateTaxTreatmentCode(conn, dataCheckerCache);
        }

        /// <summary>
        /// PostConstructionProcess copies the calculated code into a blank TaxCode, so a blank
        /// input always passes here. Only a different non-blank value fails, for example TaxCode 2
        /// when the calculated code is 2S.
        /// </summary>
        private void ValidateTaxTableCode(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            if (TaxCode == CalculatedTaxTableCode)
                return;
            Writebacks.AddError(conn, this, () => TaxCode, "Tax Table Code is wrong. Provided value was '" + TaxCode + "' but should be '" + CalculatedTaxTableCode + "'. Set Tax Table Code to blank to accept calculated values.");
        }

        /// <summary>
        /// The same rule as the tax table check applies: a blank input was already replaced with
        /// the calculated code, so only an explicit mismatch adds an error.
        /// </summary>
        private void ValidateTaxTreatmentCode(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            if (TaxTreatmentCode == CalculatedTaxTreatmentCode)
                return;
            Writebacks.AddError(conn, this, () => TaxTreatmentCode, "Tax Treatment Code is wrong. Provided value was '" + TaxTreatmentCode + "' but should be '" + CalculatedTaxTreatmentCode + "'. Set Tax Treatment Code to blank to accept calculated values.");
        }

        /// <summary>
        /// Requires a cessation code exactly when there is a termination reason. It then looks up
        /// the reason by description, joined to the lookup values for PayEmployee.CessationCode,
        /// and requires the stored code to match.
        /// </summary>
        private void ValidateCessationCode(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            // If no Termination Reason then Cessation must be null.
            if (this.TerminationReason == null && !this.CessationCode.HasValue)
                return;

            if (this.TerminationReason == null && this.CessationCode.HasValue)
                Writebacks.AddError(conn, this, () => CessationCode, "Cessation Code must be blank when Termination Reason is blank.");

            if (this.TerminationReason != null && !this.CessationCode.HasValue)
                Writebacks.AddError(conn, this, () => CessationCode, "Cessation Code must not be blank when Termination Reason not is blank.");

            var rows = conn.ExecuteReader("SELECT TOP 1 " +
                "PayTerminationReason.Description AS TermDescription, " +
                "v.Value, " +
                "v.Description AS AtoDescription " +
                "FROM PayTerminationReason " +
                "INNER JOIN v_LookupValues v ON v.TableName = 'PayEmployee' AND v.ColumnName = 'CessationCode' AND v.Value = PayTerminationReason.AtoCessationCode " +
                "WHERE PayTerminationReason.Description = ?",
                cmd => cmd.AddParam("TerminationReason", this.TerminationReason));

            // When no reason matches, or its AtoCessationCode has no lookup value, the match check
            // is skipped.
            if (!rows.Any())
                return;

            var termDescription = (string)rows[0][0];
            // The lookup value comes back as a one-character string.
            var cessationCode = Convert.ToChar(rows[0][1]);
            var atoDescription = (string)rows[0][2];

            // A blank CessationCode never equals the looked-up character, so it is reported here
            // as well as above.
            if (cessationCode != this.CessationCode)
                Writebacks.AddError(conn, this, () => CessationCode, "Cessation Code must be '" + atoDescription + "' when Termination Reason is '" + termDescription + "'.");
        }

        /// <summary>
        /// Base construction runs first so the bound fields are set before the codes are derived.
        /// The tax table code is filled before the treatment code because CalculateTaxTreatmentCode
        /// reads TaxCode to detect WHM2.
        /// </summary>
        public override void PostConstructionProcess(Connection conn, md.Types.Writeback.DataRecordItem source)
        {
            base.PostConstructionProcess(conn, source);

            CalculatedTaxTableCode = CalculateTaxTable();
            if (string.IsNullOrEmpty(TaxCode))
                TaxCode = CalculatedTaxTableCode;

            CalculatedTaxTreatmentCode = CalculateTaxTreatmentCode();
            if (string.IsNullOrEmpty(TaxTreatmentCode))
                TaxTreatmentCode = CalculatedTaxTreatmentCode;
        }

        /// <summary>
        /// Builds the treatment code from the first matching case, in this order: invalid tax file
        /// number, working holiday, SWP stream, foreign resident, VOL stream. Otherwise it
        /// assembles the resident code one character at a time.
        /// </summary>
        private string CalculateTaxTreatmentCode()
        {
            // A missing senior category or medicare value counts as none, as in the tax table.
            int residencyStatus = this.ResidencyStatus ?? -1;
            int seniorCategory = this.SeniorCategory ?? SENIOR_NO;
            int increaseToCoverMedicare = this.IncreaseToCoverMedicare ?? MC_NO_INCREASE;
            int medicareLevyExemption = this.MedicareLevyExemption ?? MC_NOT_EXEMPT;

            string taxTreatmentCode = "";
            // TaxFreeThresholdClaimed matters only for a resident with no senior category, where
            // it chooses RT over RN.
            bool taxFreeThresholdClaimed = this.TaxFreeThresholdClaimed.GetValueOrDefault() != 0;
            string incomeStreamType = this.IncomeStreamType;
            string taxFileNumber = this.TaxFileNumber;
            bool isTaxFileNumberValid = IsTaxFileNumberValid(this.TaxFileNumber);
            bool stsl = this.STSL.GetValueOrDefault() != 0;
            string taxCode = this.TaxCode;
            bool spouse = this.Spouse.GetValueOrDefault() != 0;
            int noOfKids = this.NoOfKids.GetValueOrDefault();

            // These three numbers count as valid whatever their checksum.
            if (taxFileNumber == "111111111")
                isTaxFileNumberValid = true;
            if (taxFileNumber == "333333333")
                isTaxFileNumberValid = true;
            if (taxFileNumber == "444444444")
                isTaxFileNumberValid = true;

            // With an invalid number, working holiday is checked before a VOL stream. Australian
            // residents then get NAXXXX, and everyone else gets NFXXXX, including a null
            // residency, which was read as -1 and matches no constant.
            if (isTaxFileNumberValid == false)
            {
                if (residencyStatus == RESIDENCY_WHM)
                {
                    return "HFXXXX";
                }
                else if (incomeStreamType == "VOL")
                {
                    return "VOXXXX";
                }
                else if (residencyStatus == RESIDENCY_AUST)
                {
                    return "NAXXXX";
                }
                else
                {
                    return "NFXXXX";
                }
            }

            else if (residencyStatus == RESIDENCY_WHM)
            {
                if (taxCode == "WHM2")
                {
                    return "HUXXXX";
                }
                else
                {
                    return "HRXXXX";
                }
            }

            else if (incomeStreamType == "SWP")
            {
                return "WPXXXX";
            }
            else if (residencyStatus == RESIDENCY_FOREIGN)
            {
                if (stsl == true)
                {
                    return "FFSXXX";
                }
                return "FFXXXX";
            }
            else if (incomeStreamType == "VOL")
            {
                return "VCXXXX";
            }

            // Resident Part From here

            else
            {
                // The resident code is two letters from the senior category and tax-free
                // threshold, then S or X for STSL, a medicare increase character, an exemption
                // letter and a dependants character. For example, no senior category, threshold
                // claimed, no STSL, no increase, not exempt and two children give RT + X + X + X +
                // 2 = RTXXX2.
                switch (seniorCategory)
                {
                case SENIOR_NO:
                    taxTreatmentCode = taxFreeThresholdClaimed ? "RT" : "RN";
                    break;
                case SENIOR_SINGLE:
                    taxTreatmentCode = "SS";
                    break;
                case SENIOR_ILLNESS:
                    taxTreatmentCode = "SI";
                    break;
                case SENIOR_COUPLE:
                    taxTreatmentCode = "SM";
                    break;
                }

                if (stsl == true)
                {
                    taxTreatmentCode = taxTreatmentCode + "S";
                }
                else
                {
                    taxTreatmentCode = taxTreatmentCode + "X";
                }

                // A flag value outside the listed constants matches no case and adds no character,
                // which gives a shorter code.
                switch (increaseToCoverMedicare)
                {

                case MC_NO_INCREASE:
                    taxTreatmentCode = taxTreatmentCode + "X";
                    break;
                case MC_1:
                    taxTreatmentCode = taxTreatmentCode + "1";
                    break;
                case MC_1_25:
                    taxTreatmentCode = taxTreatmentCode + "2";
                    break;
                case MC_1_5:
                    taxTreatmentCode = taxTreatmentCode + "3";
                    break;
                }
                switch (medicareLevyExemption)
                {
                case MC_NOT_EXEMPT:
                    taxTreatmentCode = taxTreatmentCode + "X";
                    break;
                case MC_HALF:
                    taxTreatmentCode = taxTreatmentCode + "H";
                    break;
                case MC_FULL:
                    taxTreatmentCode = taxTreatmentCode + "F";
                    break;
                }

                // A spouse with no children gives 0; otherwise no children gives X, ten or more
                // gives A, and 1 to 9 gives the count itself. A negative count is treated as none.
                if (spouse && noOfKids <= 0)
                {
                    taxTreatmentCode += "0";
                }
                else if (noOfKids <= 0)
                {
                    taxTreatmentCode += "X";
                }
                else if (noOfKids >= 10)
                {
                    taxTreatmentCode += "A";
                }
                else
                {
                    taxTreatmentCode += noOfKids.ToString();
                }

                return taxTreatmentCode;
            }
        }

        /// <summary>
        /// Weighted checksum over nine digits with weights 1,4,3,7,5,8,6,9,10; the total must be
        /// divisible by 11. For example, 123456782 totals 253, which is 11 × 23. A number with a
        /// non-digit character is not valid.
        /// </summary>
        private bool IsTaxFileNumberValid(string tfn)
        {
            // Null, a length other than nine, all zeros or any non-digit fail before the sum, so
            // the Substring and Convert calls only ever see digits.
            if (tfn == null || tfn.Length != 9 || tfn == "000000000" || tfn.Any(x => x < '0' || x > '9'))
            {
                return false;
            }
            else
            {
                int total = Convert.ToInt32(tfn.Substring(0, 1))
                          + 4 * Convert.ToInt32(tfn.Substring(1, 1))
                          + 3 * Convert.ToInt32(tfn.Substring(2, 1))
                          + 7 * Convert.ToInt32(tfn.Substring(3, 1))
                          + 5 * Convert.ToInt32(tfn.Substring(4, 1))
                          + 8 * Convert.ToInt32(tfn.Substring(5, 1))
                          + 6 * Convert.ToInt32(tfn.Substring(6, 1))
                          + 9 * Convert.ToInt32(tfn.Substring(7, 1))
                         + 10 * Convert.ToInt32(tfn.Substring(8, 1));

                // 111111111 totals 53, 333333333 totals 159 and 444444444 totals 212, and none of
                // these is divisible by 11. The last two pass here explicitly, and both callers
                // accept all three.
                return total % 11 == 0 || tfn == "333333333" || tfn == "444444444";
            }
        }

        /// <summary>
        /// Picks the tax table by precedence: an invalid tax file number gives 4, or 4N for foreign
        /// residents. After that come foreign (3), working holiday (WHM), senior category (S1 to
        /// S3), medicare exemption (6 for half, 5 for full), tax-free threshold (2), and otherwise
        /// 1. An S is appended for STSL on tables 1, 2, 3, 5 and 6.
        /// </summary>
        private string CalculateTaxTable()
        {
            bool stsl = (this.STSL ?? 0) != 0;
            int? residencyStatus = this.ResidencyStatus;
            int? seniorCategory = this.SeniorCategory;
            int? medicareLevyExemption = this.MedicareLevyExemption;
            bool taxFreeThresholdClaimed = (this.TaxFreeThresholdClaimed ?? 0) != 0;
            string taxFileNumber = this.TaxFileNumber;
            bool isTaxFileNumberValid = IsTaxFileNumberValid(taxFileNumber);

            if (taxFileNumber == "111111111")
                isTaxFileNumberValid = true;

            if (taxFileNumber == "333333333")
                isTaxFileNumberValid = true;

            if (taxFileNumber == "444444444")
                isTaxFileNumberValid = true;

            if (isTaxFileNumberValid == false)
            {
                if (residencyStatus == RESIDENCY_FOREIGN)
                {
                    return "4N";
                }
                return "4";
            }


            // A null residency or senior category matches no case and falls through, so a record
            // with a valid number and every flag null gets table 1.
            switch (residencyStatus)
            {
            case RESIDENCY_FOREIGN:
                return stsl ? "3S" : "3";
            case RESIDENCY_WHM:
                return "WHM";
            }

            switch (seniorCategory)
            {
            case SENIOR_SINGLE:
                return "S1";
            case SENIOR_ILLNESS:
                return "S2";
            case SENIOR_COUPLE:
                return "S3";
            }

            switch (medicareLevyExemption)
            {
            case MC_HALF:
                return stsl ? "6S" : "6";
            case MC_FULL:
                return stsl ? "5S" : "5";
            }

            // For example, a resident with a valid number, no senior category or exemption,
            // threshold claimed and STSL set gets 2S.
            if (taxFreeThresholdClaimed)
            {
                return stsl ? "2S" : "2";
            }

            return stsl ? "1S" : "1";
        }
    }
}
