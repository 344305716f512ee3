/*
 * Records a resident's billing rate over a period, with PersonId, RateCode and EffectStartDate all
 * marked Uniq; only the end date may be null.
 */
using System;

using md.Library;


namespace CalreTix.Writebacks.Res
{
    public class ResResidentBillRateHist : BasicBase
    {
        [From(0), FK(typeof(ResResident), true), Uniq]
        public string PersonId { get; set; }

        [From(1), FK(typeof(ResBillingRate), true), Uniq]
        public string RateCode { get; set; }

        [From(2), Uniq]
        public DateTime EffectStartDate { get; set; }

        [From(3)]
        public DateTime? EffectEndDate { get; set; }
    }
}
