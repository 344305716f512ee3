
/*
 * Describes a location with a code marked Uniq, a description, a ResLimit number, a WardType
 * string and FK-tagged codes for accommodation, residential type and location type.
 */
namespace CalreTix.Writebacks.Res
{
    public class ResLocation_v2 : BasicBase
    {
        [From(0), Uniq]
        public string Code { get; set; }
        [From(1)]
        public string Description { get; set; }
        [From(2), FK(typeof(ResAccommodation), true)]
        public string AccommodationCode { get; set; }
        [From(3)]
        public int ResLimit { get; set; }
        [From(4)]
        public string WardType { get; set; }
        [From(5), FK("ResResidentialType", true)]
        public string ResidentialTypeId { get; set; }
        [From(6), FK(typeof(ResLocationType), true)]
        public string LocationType { get; set; }

        /// <summary>
        /// The getter builds a new checker on every read of FK, so no checker state is carried
        /// between uses.
        /// </summary>
        public static DataChecker FK { get { return new DataChecker<ResLocation>("Unknown <fname> '<value>'"); } }
    }
}
