/*
 * Links a person to a qualification from four source columns; both codes are checked as foreign
 * keys, and only ExpiryDate is nullable, so EffectDate must always be present.
 */
using System;
using md.Types;
using md.Types.Writeback;

namespace CalreTix.Writebacks {
    public class HrmPersonQualLink: BasicBase {
        [From(0)][FK("Person", true)]                        public string   PersonId          { get; set; }
        [From(1)][FK(typeof(HrmQualification), true)]        public string   QualificationCode { get; set; }
        [From(2)]                                      public DateTime EffectDate     { get; set; }
        [From(3)]                                      public DateTime? ExpiryDate    { get; set; }

    }
}
