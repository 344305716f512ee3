/*
 * Maps nine positional fields of a dimension definition, with Code unique and DataType and
 * DimensionType marked DbEnum; FK builds a new checker for it on each access.
 */
using System.Linq.Expressions;
using md.Types;

namespace CalreTix.Writebacks.Leg {
	public class LegAccountDimension_v2 : BasicBase {
[From(0)]
		public int Id { get; set; }
[From(1)]
	[Uniq]
		public string Code { get; set; }
[From(2)]
		public string Description { get; set; }
[From(3)]
	[DbEnum(StandardValue.No)]
		public int DataType { get; set; }
[From(4)]
	[DbEnum(StandardValue.No)]
		public int DimensionType { get; set; }
[From(5)]
		public int Sequence { get; set; }
[From(6)]
		public int Length { get; set; }
[From(7)]
		public int Offset { get; set; }
[From(8)]
		public bool Active { get; set; }

		/// <summary>
		/// Null or empty input becomes an empty string, so Description is never null after this
		/// call; conn is not used.
		/// </summary>
		public void SetDescription(string value, Connection conn) {
      this.Description = string.IsNullOrEmpty(value) ? "" : value;
    }
		public static DataChecker FK { get { return new DataChecker<LegAccountDimension_v2>("Unknown <fname> '<value>'"); } }
	}
}
