/*
 * Links a person to a position from four source columns; both codes are checked as foreign keys,
 * and only DateEnd is nullable, so DateCommence must always be present.
 */
using System;
using md.Types;
using md.Types.Writeback;

namespace CalreTix.Writebacks {
    public class HrmPersonPositionLink: BasicBase {
        [From(0)] [FK("Person", true)]                  public string   PersonId       { get; set; }
        [From(1)] [FK("HrmPosition", true)]             public string   PositionCode   { get; set; }
        [From(2)]                                       public DateTime DateCommence   { get; set; }
        [From(3)]                                       public DateTime? DateEnd       { get; set; }
    }
}
