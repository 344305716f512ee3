/*
 * Holds a deposit amount for a location type, keyed to ResLocationType, with an optional FromDate
 * tagged From(1).
 */
using System;

namespace CalreTix.Writebacks.Res
{
    public class ResLocationTypeDepositRateHist : BasicBase
    {
		[From(0), FK(typeof(ResLocationType), true)]
		public string								LocationType 				    { get; set; }
		[From(1)]
		public Nullable<DateTime>					FromDate 					    { get; set; }
		[From(2)]
		public decimal								DepositAmount 				    { get; set; }
	}
}
