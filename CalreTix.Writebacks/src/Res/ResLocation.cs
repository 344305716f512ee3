/*
 * Describes a resident room or ward by a Uniq code, with its accommodation, a resident limit, ward
 * type and residential type; ResResident.LocationCode refers here through FK(typeof(ResLocation)).
 */
using md.Library;
using md.Types;


namespace CalreTix.Writebacks.Res
{
    /// <summary>
    /// Resident Locations (rooms and wards)
    /// </summary>
    public class ResLocation : BasicBase
    {
        [From(0), Uniq]
        public string Code { get; set; }

        [From(1)]
        public string Description { get; set; }

        [From(2), FK(typeof(ResAccommodation), true)]
        public string AccommodationCode { get; set; }

        /// <summary>
        /// ResLimit is a plain int, so an unset value reads as 0 rather than null.
        /// </summary>
        [From(3)]
        public int ResLimit { get; set; }

        [From(4)]
        public string WardType { get; set; }

        [From(5), FK("ResResidentialType", true)]
        public string ResidentialTypeId { get; set; }

        public static DataChecker FK
        {
            get
            {
                return new DataChecker<ResLocation>("Unknown <fname> '<value>'");
            }
        }

    }
}
