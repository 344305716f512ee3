/*
 * Maps a sequence, a Dimension code checked by FK, a source Start and End and a destination code,
 * then checks after base validation that the destination code exists in that dimension.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using md.Types;

namespace CalreTix.Writebacks.Leg {
	public class LegAccountDimensionDataLinkDef : BasicBase {
[From(0)]
		public int Sequence { get; set; }
[From(1)]
	[FK(typeof(LegAccountDimension), true)]
		public string Dimension { get; set; }
[From(2)]
		public string SourceStart { get; set; }
[From(3)]
		public string SourceEnd { get; set; }
[From(4)]
		public string DimensionDataDest { get; set; }

    protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache) {
      base.OnValidate(conn, dataCheckerCache);

      // check the destination dimension is valid
      object[][] data = conn.ExecuteReader("SELECT COUNT(*) AS Cnt FROM LegAccountDimensionData WHERE LegAccountDimensionId = (SELECT Id FROM LegAccountDimension WHERE Code = ?) AND Code = ?", cmd => cmd.AddParam("@Dimension", Dimension).AddParam("@DimensionDataDest", DimensionDataDest));
      // The count query binds Dimension and DimensionDataDest to its ? placeholders in that order;
      // an empty result gives the cannot-verify error rather than a lookup error.
      if (data.Length > 0 && data[0].Length > 0) {
        object val = data[0][0];
        // Only a count that arrives as an int equal to 1 passes; zero, duplicates, or a count
        // boxed as another numeric type give the not-recognised error.
        if (val is int && (int)val == 1) {
          // all good
        } else {
          // invalid dimension data destination code
          this.AddError(conn, () => DimensionDataDest, string.Format("Value '{0}' is not recognised in Dimension '{1}'.", DimensionDataDest, Dimension));
        }
      } else {
        // error checking the data
        this.AddError(conn, () => DimensionDataDest, string.Format("Cannot verify '{0}' is in Dimension '{1}'.", DimensionDataDest, Dimension));
      }
    }
	}
}
