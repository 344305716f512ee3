/*
 * Carries the resident's RCS fields at From(33) to From(42), 44 and 53, embedded in ResResident
 * through its [Inner] ResResidentAHRCS property.
 */
using System;

using CalreTix.Common;
using md.Types;
using md.Library;


namespace CalreTix.Writebacks.Res
{
    public class ResResidentAHRCS_All : BasicBase
    {
        /// <summary>
        /// HardshipClass, AssetStatus, PensionStatus and BasicDailyFeeType are plain int, so they
        /// can't be null, while the ACFI fields and SubsidyCalculationMethod are int?.
        /// </summary>
        [From(33), DbEnum(Is.None)]
        public int HardshipClass { get; set; }

        [From(34)]
        public decimal? HardshipSupplement { get; set; }

        [From(35), DbEnum(Is.None)]
        public int AssetStatus { get; set; }

        [From(36), DbEnum(Is.None)]
        public int PensionStatus { get; set; }

        [From(37), DbEnum(Is.None)]
        public int BasicDailyFeeType { get; set; }

        [From(38)]
        public decimal? DailyFeeAmount { get; set; }

        [From(39), FK("ResRCSClass", true)]
        public string Classification { get; set; }

        /// <summary>
        /// The three ACFI fields use DbEnum with no argument, unlike the Is.None form above.
        /// </summary>
        [From(40), DbEnum]
        public int? ACFIA { get; set; }

        [From(41), DbEnum]
        public int? ACFIB { get; set; }

        [From(42), DbEnum]
        public int? ACFIC { get; set; }

        [From(44)]
        public decimal? AccommodationChargeAmount { get; set; }

        /// <summary>
        /// Method of subsidy calculation when the RCS record is being calculated. 
        /// If Care Type is RES/HOS then Hostel, Nursing, ACFI, otherwise None
        /// </summary>
        [From(53), DbEnum(SubsidyCalculationType.None)]
        public int? SubsidyCalculationMethod { get; set; }

    }
}
