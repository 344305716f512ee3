
/*
 * Maps a 26-column row onto budget figures for one full account code and year. Column 0 is the
 * account code and column 1 the year. Columns 2–13 hold the twelve Budget1 periods and columns
 * 14–25 the twelve Budget2 periods. No validation or keys are declared here.
 */
namespace CalreTix.Writebacks.Leg
{
	public class LegBudgetingFigures : BasicBase
    {
		[From(0)]
		public string FullAccountCode { get; set; }

		[From(1)]
		public int Year { get; set; }

		/// <summary>
		/// Budget1 period n reads column n+1, so Period12 reads column 13.
		/// </summary>
		[From(2)]
		public decimal Budget1Period01 { get; set; }

		[From(3)]
		public decimal Budget1Period02 { get; set; }

		[From(4)]
		public decimal Budget1Period03 { get; set; }

		[From(5)]
		public decimal Budget1Period04 { get; set; }

		[From(6)]
		public decimal Budget1Period05 { get; set; }

		[From(7)]
		public decimal Budget1Period06 { get; set; }

		[From(8)]
		public decimal Budget1Period07 { get; set; }

		[From(9)]
		public decimal Budget1Period08 { get; set; }

		[From(10)]
		public decimal Budget1Period09 { get; set; }

		[From(11)]
		public decimal Budget1Period10 { get; set; }

		[From(12)]
		public decimal Budget1Period11 { get; set; }

		[From(13)]
		public decimal Budget1Period12 { get; set; }

		/// <summary>
		/// Budget2 period n reads column n+13, so Period01 is column 14 and Period12 is column 25.
		/// </summary>
		[From(14)]
		public decimal Budget2Period01 { get; set; }

		[From(15)]
		public decimal Budget2Period02 { get; set; }

		[From(16)]
		public decimal Budget2Period03 { get; set; }

		[From(17)]
		public decimal Budget2Period04 { get; set; }

		[From(18)]
		public decimal Budget2Period05 { get; set; }

		[From(19)]
		public decimal Budget2Period06 { get; set; }

		[From(20)]
		public decimal Budget2Period07 { get; set; }

		[From(21)]
		public decimal Budget2Period08 { get; set; }

		[From(22)]
		public decimal Budget2Period09 { get; set; }

		[From(23)]
		public decimal Budget2Period10 { get; set; }

		[From(24)]
		public decimal Budget2Period11 { get; set; }

		[From(25)]
		public decimal Budget2Period12 { get; set; }
	}
}
