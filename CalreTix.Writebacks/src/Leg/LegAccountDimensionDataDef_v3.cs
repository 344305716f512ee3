/*
 * Validates nine Start and End string pairs, mapped from fields 2 to 19 after an integer Id and a
 * Description, against the active flags of LegAccountDimension rows of DimensionType 1. OnValidate
 * first runs the base validation, then ValidateActives reads those rows ordered by Id through the
 * same connection. A row's position in that order, not its Id, picks the pair it governs, so the
 * third row governs Three. Neither Id nor Description is used by this check, and any error is
 * recorded on the Start property of the pair that fails.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using md.Types;

namespace CalreTix.Writebacks.Leg {
	public class LegAccountDimensionDataDef_v3 : BasicBase {
/// <summary>
/// Id and Description fill fields 0 and 1, so every pair begins two positions later than in
/// LegAccountDimensionDataDef.
/// </summary>
[From(0)]
		public int Id { get; set; }
[From(1)]
		public string Description { get; set; }
[From(2)]
		public string OneStart { get; set; }
[From(3)]
		public string OneEnd { get; set; }
[From(4)]
		public string TwoStart { get; set; }
[From(5)]
		public string TwoEnd { get; set; }
[From(6)]
		public string ThreeStart { get; set; }
[From(7)]
		public string ThreeEnd { get; set; }
[From(8)]
		public string FourStart { get; set; }
[From(9)]
		public string FourEnd { get; set; }
[From(10)]
		public string FiveStart { get; set; }
[From(11)]
		public string FiveEnd { get; set; }
[From(12)]
		public string SixStart { get; set; }
[From(13)]
		public string SixEnd { get; set; }
[From(14)]
		public string SevenStart { get; set; }
[From(15)]
		public string SevenEnd { get; set; }
[From(16)]
		public string EightStart { get; set; }
[From(17)]
		public string EightEnd { get; set; }
[From(18)]
		public string NineStart { get; set; }
[From(19)]
		public string NineEnd { get; set; }

    		protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache) {
      base.OnValidate(conn, dataCheckerCache);
      ValidateActives(conn);
    }

    /// <summary>
    /// For each governing row, inactive means both Start and End must be null or empty, and active
    /// means both must be non-empty; a pair with only one side filled breaks the rule whichever
    /// state applies. Spaces alone count as filled because only null and empty are tested.
    /// </summary>
    private void ValidateActives(Connection conn) {
      // Dimensions must have correct settings for if the Dimension is active or not
      object[][] data = conn.ExecuteReader("SELECT Id, Active FROM LegAccountDimension WHERE DimensionType = 1 ORDER BY Id");
      // The loop runs once per returned row. Fewer than nine rows leave the remaining pairs
      // unchecked, and more than nine leave the extra rows without a matching case, so they change
      // nothing.
      for (int i = 0; i < data.GetLength(0); ++i) {
        // Active is column 1, after Id.
        object val = data[i][1];
        // A non-bool Active value, null among them, skips the row, so its pair is neither required
        // nor required to be empty.
        if (val is bool) {
          bool active = (bool)val;
          // Indices 0 to 8 select pairs One to Nine.
          switch (i) {
          case 0:
            if (!active && (!string.IsNullOrEmpty(OneStart) || !string.IsNullOrEmpty(OneEnd)))
              this.AddError(conn, () => OneStart, "Dimension One is not active. <pname> must be empty.");
            else if (active && (string.IsNullOrEmpty(OneStart) || string.IsNullOrEmpty(OneEnd)))
              this.AddError(conn, () => OneStart, "Dimension One is active. Start and End fields are required.");
            break;
          case 1:
            if (!active && (!string.IsNullOrEmpty(TwoStart) || !string.IsNullOrEmpty(TwoEnd)))
              this.AddError(conn, () => TwoStart, "Dimension Two is not active. <pname> must be empty.");
            else if (active && (string.IsNullOrEmpty(TwoStart) || string.IsNullOrEmpty(TwoEnd)))
              this.AddError(conn, () => TwoStart, "Dimension Two is active. Start and End fields are required.");
            break;
          case 2:
            // Example: slot Three inactive with ThreeStart 'A' and ThreeEnd 'Z': either filled
            // value makes the first condition true, and one must-be-empty error goes on
            // ThreeStart.
            if (!active && (!string.IsNullOrEmpty(ThreeStart) || !string.IsNullOrEmpty(ThreeEnd)))
              this.AddError(conn, () => ThreeStart, "Dimension Three is not active. <pname> must be empty.");
            else if (active && (string.IsNullOrEmpty(ThreeStart) || string.IsNullOrEmpty(ThreeEnd)))
              this.AddError(conn, () => ThreeStart, "Dimension Three is active. Start and End fields are required.");
            break;
          case 3:
            if (!active && (!string.IsNullOrEmpty(FourStart) || !string.IsNullOrEmpty(FourEnd)))
              this.AddError(conn, () => FourStart, "Dimension Four is not active. <pname> must be empty.");
            else if (active && (string.IsNullOrEmpty(FourStart) || string.IsNullOrEmpty(FourEnd)))
              this.AddError(conn, () => FourStart, "Dimension Four is active. Start and End fields are required.");
            break;
          case 4:
            if (!active && (!string.IsNullOrEmpty(FiveStart) || !string.IsNullOrEmpty(FiveEnd)))
              this.AddError(conn, () => FiveStart, "Dimension Five is not active. <pname> must be empty.");
            else if (active && (string.IsNullOrEmpty(FiveStart) || string.IsNullOrEmpty(FiveEnd)))
              this.AddError(conn, () => FiveStart, "Dimension Five is active. Start and End fields are required.");
            break;
          case 5:
            if (!active && (!string.IsNullOrEmpty(SixStart) || !string.IsNullOrEmpty(SixEnd)))
              this.AddError(conn, () => SixStart, "Dimension Six is not active. <pname> must be empty.");
            else if (active && (string.IsNullOrEmpty(SixStart) || string.IsNullOrEmpty(SixEnd)))
              this.AddError(conn, () => SixStart, "Dimension Six is active. Start and End fields are required.");
            break;
          case 6:
            if (!active && (!string.IsNullOrEmpty(SevenStart) || !string.IsNullOrEmpty(SevenEnd)))
              this.AddError(conn, () => SevenStart, "Dimension Seven is not active. <pname> must be empty.");
            else if (active && (string.IsNullOrEmpty(SevenStart) || string.IsNullOrEmpty(SevenEnd)))
              this.AddError(conn, () => SevenStart, "Dimension Seven is active. Start and End fields are required.");
            break;
          case 7:
            if (!active && (!string.IsNullOrEmpty(EightStart) || !string.IsNullOrEmpty(EightEnd)))
              this.AddError(conn, () => EightStart, "Dimension Eight is not active. <pname> must be empty.");
            else if (active && (string.IsNullOrEmpty(EightStart) || string.IsNullOrEmpty(EightEnd)))
              this.AddError(conn, () => EightStart, "Dimension Eight is active. Start and End fields are required.");
            break;
          case 8:
            if (!active && (!string.IsNullOrEmpty(NineStart) || !string.IsNullOrEmpty(NineEnd)))
              this.AddError(conn, () => NineStart, "Dimension Nine is not active. <pname> must be empty.");
            else if (active && (string.IsNullOrEmpty(NineStart) || string.IsNullOrEmpty(NineEnd)))
              this.AddError(conn, () => NineStart, "Dimension Nine is active. Start and End fields are required.");
            break;
          }
        }
      }
    }
	}
}
