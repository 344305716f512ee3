/*
 * Holds one position record mapped from source columns 0 to 15, unique on Code. Columns 9 to 15
 * are codes checked as foreign keys against lookup tables, and the reports-to code is checked
 * against positions themselves. The static FK gives other rows a checker for referencing a
 * position.
 */
using System;
using md.Types;
using md.Types.Writeback;

namespace CalreTix.Writebacks {
	public class HrmPosition: BasicBase {
        [From(0)] [Uniq]                                          public string    Code                          { get; set; }
        [From(1)]                                                 public string    Description                   { get; set; }
        [From(2)]                                                 public int       NrIncumbents                  { get; set; }
        /// <summary>
        /// Review and the two effect dates are nullable, so a position may carry none of them,
        /// while the integer count always has a value.
        /// </summary>
        [From(3)]                                                 public DateTime? Review                        { get; set; }
        [From(4)]                                                 public DateTime? EffectFrom                    { get; set; }
        [From(5)]                                                 public DateTime? EffectTo                      { get; set; }
        /// <summary>
        /// FullPart and PermCasual are marked DbEnum and held as integer codes rather than text.
        /// </summary>
        [From(6)]                                                 [DbEnum]    public int FullPart                { get; set; }
        [From(7)]                                                 [DbEnum]    public int PermCasual              { get; set; }
        [From(8)]                                                 public string    Notes                         { get; set; }
        [From(9)]                                                 [FK("HrmPositionLevelDesc", true)]      public string PositionLevelDescCode       { get; set; }
        [From(10)]                                                [FK("HrmPositionGroupDesc", true)]      public string PositionGroupDescCode       { get; set; }
        [From(11)]                                                [FK("HrmStreamDesc", true)]             public string StreamDescCode              { get; set; }
        [From(12)]                                                [FK("HrmPositionStatusDesc", true)]     public string PositionStatusDescCode      { get; set; }
        [From(13)]                                                [FK("HrmAscoDesc", true)]               public string AscoDescCode                { get; set; }
        /// <summary>
        /// Points back at HrmPosition itself, so the reports-to code must name an existing position
        /// code rather than an entry in a separate lookup table.
        /// </summary>
        [From(14)]                                                [FK(typeof(HrmPosition), true)]         public string PositionReportsToCode       { get; set; }
        [From(15)]                                                [FK("HrmAssessProfile", true)]          public string AssessProfileCode           { get; set; }

        /// <summary>
        /// Returns the checker held in ForeignKeys instead of constructing one here as the
        /// competency and qualification classes do.
        /// </summary>
        public static DataChecker FK { get { return ForeignKeys.HrmPosition; } }
    }
}
