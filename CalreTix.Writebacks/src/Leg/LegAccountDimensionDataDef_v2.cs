/*
 * Checks nine Start and End string pairs, mapped from fields 1 to 18 after an integer Id at field
 * 0, against the active flags of LegAccountDimension rows. OnValidate calls the base validation
 * and then ValidateActives, which reads rows of DimensionType 1 in Id order through the given
 * connection. The nth row returned governs the nth pair, so slot numbering follows row order
 * rather than stored Id values. The Id property plays no part in this check, and each error is
 * recorded against the Start property of the failing pair.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using md.Types;

namespace CalreTix.Writebacks.Leg {
	public class LegAccountDimensionDataDef_v2 : BasicBase {
/// <summary>
/// Id takes field 0, so each Start and End sits one position later than in
/// LegAccountDimensionDataDef.
/// </summary>
[From(0)]
		public int Id { get; set; }
[From(1)]
		public string OneStart { get; set; }
[From(2)]
		public string OneEnd { get; set; }
[From(3)]
		public string TwoStart { get; set; }
[From(4)]
		public string TwoEnd { get; set; }
[From(5)]
		public string ThreeStart { get; set; }
[From(6)]
		public string ThreeEnd { get; set; }
[From(7)]
		public string FourStart { get; set; }
[From(8)]
		public string FourEnd { get; set; }
[From(9)]
		public string FiveStart { get; set; }
[From(10)]
		public string FiveEnd { get; set; }
[From(11)]
		public string SixStart { get; set; }
[From(12)]
		public string SixEnd { get; set; }
[From(13)]
		public string SevenStart { get; set; }
[From(14)]
		public string SevenEnd { get; set; }
[From(15)]
		public string EightStart { get; set; }
[From(16)]
		public string EightEnd { get; set; }
[From(17)]
		public string NineStart { get; set; }
[From(18)]
		public string NineEnd { get; set; }

    		protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache) {
      base.OnValidate(conn, dataCheckerCache);
      ValidateActives(conn);
    }

    /// <summary>
    /// Applies one rule per slot: when its dimension is inactive both values must be null or empty,
    /// and when active both must be non-empty. A pair with only one side set fails in both states;
    /// whitespace-only text counts as set.
    /// </summary>
    private void ValidateActives(Connection conn) {
      // Dimensions must have correct settings for if the Dimension is active or not
      object[][] data = conn.ExecuteReader("SELECT Id, Active FROM LegAccountDimension WHERE DimensionType = 1 ORDER BY Id");
      // GetLength(0) on the jagged result is its row count. With zero rows nothing is checked;
      // with five rows only slots One to Five are checked; a tenth or later row reaches the switch
      // but matches no case, so it is ignored.
      for (int i = 0; i < data.GetLength(0); ++i) {
        // Column 1 holds Active because the query selects Id first.
        object val = data[i][1];
        // Rows whose Active value is not a bool, such as null, are skipped entirely, so their slot
        // escapes both checks.
        if (val is bool) {
          bool active = (bool)val;
          // Index 0 selects slot One, through index 8 for slot Nine.
          switch (i) {
          case 0:
            if (!active && (!string.IsNullOrEmpty(OneStart) || !string.IsNullOrEmpty(OneEnd)))
              this.AddError(conn, () => OneStart, "Dimension One is not active. <pname> must be empty.");
            else if (active && (string.IsNullOrEmpty(OneStart) || string.IsNullOrEmpty(OneEnd)))
              this.AddError(conn, () => OneStart, "Dimension One is active. Start and End fields are required.");
            break;
          case 1:
            // Example: slot Two active with TwoStart '100' and TwoEnd null: the first branch fails
            // on !active, the second matches because TwoEnd is empty, and the required-fields
            // error goes on TwoStart.
            if (!active && (!string.IsNullOrEmpty(TwoStart) || !string.IsNullOrEmpty(TwoEnd)))
              this.AddError(conn, () => TwoStart, "Dimension Two is not active. <pname> must be empty.");
            else if (active && (string.IsNullOrEmpty(TwoStart) || string.IsNullOrEmpty(TwoEnd)))
              this.AddError(conn, () => TwoStart, "Dimension Two is active. Start and End fields are required.");
            break;
          case 2:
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
