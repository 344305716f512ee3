
/*
 * Maps a 15-column row onto yearly figures for one company. Column 0 is the company code and
 * column 1 the year. Columns 2–14 are decimal metrics such as beds, occupancy, labour hours and
 * recharges. No validation or keys are declared here.
 */
namespace CalreTix.Writebacks.Leg
{
	public class LegCompanyMetrics: BasicBase
	{
		[From(0)]
		public string CompanyCode { get; set; }

		[From(1)]
		public int Year { get; set; }

		/// <summary>
		/// Every metric is decimal, so counts such as Beds can hold fractional values.
		/// </summary>
		[From(2)]
		public decimal Beds { get; set; }

		[From(3)]
		public decimal Packages { get; set; }

		[From(4)]
		public decimal ILUs { get; set; }

		[From(5)]
		public decimal Occupancy { get; set; }

		[From(6)]
		public decimal ConcessionalRatio { get; set; }

		[From(7)]
		public decimal EmployeesFullCount { get; set; }

		[From(8)]
		public decimal Terminals { get; set; }

		[From(9)]
		public decimal MaintenanceHours { get; set; }

		[From(10)]
		public decimal OrdinaryLabourHours { get; set; }

		[From(11)]
		public decimal LaundryCount { get; set; }

		[From(12)]
		public decimal MarketingRecharge { get; set; }

		[From(13)]
		public decimal CorporateRecharge { get; set; }

		[From(14)]
		public decimal NominalSplit { get; set; }
	}
}
