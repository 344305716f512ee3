
/*
 * Maps a 41-column row (indexes 0–40) onto budgeting inputs for one account and year. It holds
 * identifying codes and descriptions, previous-year and projected totals, then twelve Budget1
 * periods and twelve actual periods. Adjustment and driver fields come last. No validation or keys
 * are declared here.
 */
namespace CalreTix.Writebacks.Leg
{
	public class LegBudgetingSource : BasicBase
	{
		/// <summary>
		/// FullAccountCode and Year lead at columns 0 and 1, as in LegBudgetingFigures. The company
		/// and account codes are carried separately at columns 2 and 3.
		/// </summary>
		[From(0)]
		public string FullAccountCode { get; set; }

		[From(1)]
		public int Year { get; set; }

		[From(2)]
		public string CompanyCode { get; set; }

		[From(3)]
		public string AccountCode { get; set; }

		[From(4)]
		public string CompanyDescription { get; set; }

		[From(5)]
		public string AccountDescription { get; set; }

		[From(6)]
		public decimal BudgetPreviousYear { get; set; }

		[From(7)]
		public decimal BudgetUpToPeriodInPreviousYear { get; set; }

		[From(8)]
		public decimal ActualUpToPeriodInPreviousYear { get; set; }

		[From(9)]
		public decimal ProjectedActual { get; set; }

		/// <summary>
		/// Budget1 period n reads column n+9, so Period01 is column 10 and Period12 is column 21.
		/// </summary>
		[From(10)]
		public decimal Budget1Period01 { get; set; }

		[From(11)]
		public decimal Budget1Period02 { get; set; }

		[From(12)]
		public decimal Budget1Period03 { get; set; }

		[From(13)]
		public decimal Budget1Period04 { get; set; }

		[From(14)]
		public decimal Budget1Period05 { get; set; }

		[From(15)]
		public decimal Budget1Period06 { get; set; }

		[From(16)]
		public decimal Budget1Period07 { get; set; }

		[From(17)]
		public decimal Budget1Period08 { get; set; }

		[From(18)]
		public decimal Budget1Period09 { get; set; }

		[From(19)]
		public decimal Budget1Period10 { get; set; }

		[From(20)]
		public decimal Budget1Period11 { get; set; }

		[From(21)]
		public decimal Budget1Period12 { get; set; }

		/// <summary>
		/// Actual period n reads column n+21, so Period01 is column 22 and Period12 is column 33.
		/// </summary>
		[From(22)]
		public decimal ActualPeriod01 { get; set; }

		[From(23)]
		public decimal ActualPeriod02 { get; set; }

		[From(24)]
		public decimal ActualPeriod03 { get; set; }

		[From(25)]
		public decimal ActualPeriod04 { get; set; }

		[From(26)]
		public decimal ActualPeriod05 { get; set; }

		[From(27)]
		public decimal ActualPeriod06 { get; set; }

		[From(28)]
		public decimal ActualPeriod07 { get; set; }

		[From(29)]
		public decimal ActualPeriod08 { get; set; }

		[From(30)]
		public decimal ActualPeriod09 { get; set; }

		[From(31)]
		public decimal ActualPeriod10 { get; set; }

		[From(32)]
		public decimal ActualPeriod11 { get; set; }

		[From(33)]
		public decimal ActualPeriod12 { get; set; }

		/// <summary>
		/// Columns 34–40 follow the period blocks. Text fields (Reason, PhasingType,
		/// BudgetCalculationMethod) are mixed in among decimal fields, so these From indexes must
		/// line up exactly with the incoming columns.
		/// </summary>
		[From(34)]
		public decimal AdjustToProjectionDollars { get; set; }

		[From(35)]
		public string Reason { get; set; }

		[From(36)]
		public decimal UnitRate { get; set; }

		[From(37)]
		public decimal Units { get; set; }

		[From(38)]
		public decimal CPIorInflation { get; set; }

		[From(39)]
		public string PhasingType { get; set; }

		[From(40)]
		public string BudgetCalculationMethod { get; set; }

	}
}
