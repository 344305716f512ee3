/*
 * Maps spreadsheet rows onto accommodation records and their dated rate history. ResAccommodation
 * reads columns 0 to 23 of one row, routes its include-flag cells through Yes/No conversions, and
 * offers a static FK checker to other writebacks. ResAccommodationHistory reads the key and bed
 * count from columns 0 to 2. Its four Inner parts read columns 3 to 49 of the same row, so one
 * source row fills five objects. The column ranges of these parts run on from one another without
 * overlapping.
 */
using System;
using System.Text;
using md.Types;
using md.Types.Writeback;
using md.Library;
using CalreTix.Writebacks.Leg;

namespace CalreTix.Writebacks.Res
{
	public class ResAccommodation : BasicBase
	{
		/// <summary>
		/// Uniq marks Code as the accommodation's key; ResAccommodationHistory and
		/// ResAccommodationCode-style fields in other writebacks point at it through FK attributes.
		/// </summary>
		[From(0)]
		[Uniq] 
		public string Code { get; set; }
		
		[From(1)]
		public string Description { get; set; }
		
		/// <summary>
		/// Checked against ResTransType; the bank, service, company and account columns below use
		/// the same FK form against their own types.
		/// </summary>
		[From(2)]
		[FK(typeof(ResTransType), true)] 
		public string ResTransTypeCode { get; set; }
		
		/// <summary>
		/// A string, unlike the other include flags, and stored as "1"/"0".
		/// </summary>
		[From(3)]
		public string IncludeFirstDay { get; set; }
		
		/// <summary>
		/// Unlike IncludeFirstDay this is an int?, filled by SetIncludeLastDay through
		/// SetupIncludeFlag.
		/// </summary>
		[From(4)]
		public int? IncludeLastDay { get; set; }
		
		[From(5)]
		public DateTime? PeriodStart { get; set; }
		
		[From(6)]
		public DateTime? PeriodEnd { get; set; }
		
		[From(7)]
		public string WardType { get; set; }
		
		[From(8)]
		[FK(typeof(PayBank), true)] 
		public string PayBankBSB { get; set; }
		
		[From(9)]
		public string DDTAcctNumber { get; set; }
		
		[From(10)]
		public string DDTAcctName { get; set; }
		
		[From(11)]
		[DbEnum]
		public int? PeriodType { get; set; }
		
		/// <summary>
		/// Both RCS include flags use the same int? mapping as IncludeLastDay.
		/// </summary>
		[From(12)]
		public int? RCSIncludeFirstDay { get; set; }
		
		[From(13)]
		public int? RCSIncludeLastDay { get; set; }
		
		[From(14)]
		public DateTime? RCSStart { get; set; }
		
		[From(15)]
		public string Address1DVA { get; set; }
		
		[From(16)]
		public string ServiceName { get; set; }
		
		[From(17)]
		[FK(typeof(ResService), true)] 
		public string ServiceRacsNumber { get; set; }
		
		/// <summary>
		/// Both company columns check against LegCompany, and the three account columns after them
		/// check against LegAccount.
		/// </summary>
		[From(18)]
		[FK(typeof(LegCompany), true)]
		public string LegCompanyCodePL { get; set; }
		
		[From(19)]
		[FK(typeof(LegCompany), true)]
		public string LegCompanyCodeBS { get; set; }
		
		[From(20)]
		[FK(typeof(LegAccount), true)]
		public string LegAccountCodeDR { get; set; }
		
		[From(21)]
		[FK(typeof(LegAccount), true)]
		public string LegAccountCodeCR { get; set; }
		
		[From(22)]
		[FK(typeof(LegAccount), true)]
		public string LegAccountCodeGST { get; set; }
		
		[From(23)]
		[FK("ResResidentialType", true)] 
		public string ResidentialTypeId { get; set; }
		
		/// <summary>
		/// Trace: a "Y" cell matches the "1" entry and stores "1", "No" stores "0", and an empty
		/// cell falls to Null("0"), so the property ends as "1" or "0" for these inputs.
		/// </summary>
		public void SetIncludeFirstDay(string value, Connection conn)
		{
			this.CreateConversion(conn, () => this.IncludeFirstDay)
				.Null("0")
				.Add("1", "Yes", "Y")
				.Add("0", "No", "N")
				.Convert(this, value);
		}
		
		public void SetIncludeLastDay(string value, Connection conn)
		{
			// Each setter builds a new converter bound to its own property expression, so
			// converting one flag's cell never writes another flag.
			SetupIncludeFlag(conn, () => this.IncludeLastDay)
				.Convert(this, value);
		}

		public void SetRCSIncludeFirstDay(string value, Connection conn)
		{
			SetupIncludeFlag(conn, () => this.RCSIncludeFirstDay)
				.Convert(this, value);
		}

		public void SetRCSIncludeLastDay(string value, Connection conn)
		{
			SetupIncludeFlag(conn, () => this.RCSIncludeLastDay)
				.Convert(this, value);
		}

		/// <summary>
		/// Shared Yes/No mapping for the int? include flags: Yes or Y gives 1, No or N gives 0, and
		/// an empty cell also gives 0.
		/// </summary>
		private DisplayValueConverter<int?> SetupIncludeFlag(Connection conn, System.Linq.Expressions.Expression<Func<int?>> property)
		{
			// The converter is returned without calling Convert, so each caller supplies the
			// entity and the cell value itself.
			return this.CreateConversion(conn, property)
				.Null(0)
				.Add(1, "Yes", "Y")
				.Add(0, "No", "N");
		}


		public static DataChecker FK
		{
			// Other writebacks use this to check accommodation codes; <fname> and <value> are
			// filled in with the failing field and value.
			get { return new DataChecker<ResAccommodation>("Unknown <fname> '<value>'"); }
		}
	}
	
	
	/// <summary>
	/// One rate row per accommodation and effect date; the code and date together form the unique
	/// key, so the same code may appear with different dates.
	/// </summary>
	public class ResAccommodationHistory : BasicBase
	{
		/// <summary>
		/// Besides forming half of the key, the code must match an existing ResAccommodation.
		/// </summary>
		[From(0)]
		[Uniq]
		[FK(typeof(ResAccommodation), true)]
		public string AccommodationCode { get; set; }
		
		/// <summary>
		/// A non-nullable DateTime, so unlike the ResAccommodation period dates this column has no
		/// null value.
		/// </summary>
		[From(1)]
		[Uniq] 
		public DateTime EffectDate { get; set; }
		
		/// <summary>
		/// A non-nullable int, so the bed count cannot be stored as null.
		/// </summary>
		[From(2)]
		public int BedCount { get; set; }

		/// <summary>
		/// The Inner parts read the later columns of the same row: leave 3 to 5, fee 6 to 28,
		/// respite 29 to 34, subsidy 35 to 49.
		/// </summary>
		[Inner]
		public ResAccommodationLeave ResAccommodationLeave { get; set; }
		
		[Inner]
		public ResAccommodationRCSFee ResAccommodationRCSFee { get; set; }
		
		[Inner]
		public ResAccommodationRespite ResAccommodationRespite { get; set; }
		
		[Inner]
		public ResAccommodationSubsidy ResAccommodationSubsidy { get; set; }

	}
		
	
	public class ResAccommodationLeave : BasicBase
	{
		/// <summary>
		/// The three leave thresholds are whole-number ints, not decimals like the fee columns that
		/// follow.
		/// </summary>
		[From(3)]
		public int SocialThreshold { get; set; }
		
		[From(4)]
		public int HospitalThreshold { get; set; }
		
		[From(5)]
		public int PreEntryThreshold { get; set; }
		
	}
		
	
	/// <summary>
	/// The decimals here are non-nullable, so these columns cannot be stored as null.
	/// </summary>
	public class ResAccommodationRCSFee : BasicBase
	{
		/// <summary>
		/// The fee block starts here at column 6 and runs without gaps up to BasicDailyFeeSupp at
		/// column 28.
		/// </summary>
		[From(6)]
		public decimal PensionerRate { get; set; }
		
		[From(7)]
		public decimal NonPensionerRate { get; set; }
		
		[From(8)]
		public decimal MaxITSPart { get; set; }
		
		[From(9)]
		public decimal MaxITSNon { get; set; }
		
		[From(10)]
		public decimal AdjustedSubsidyReduction { get; set; }
		
		[From(11)]
		public decimal InitSubsidyReductionNon { get; set; }
		
		[From(12)]
		public decimal InitSubsidyReductionPart { get; set; }
		
		[From(13)]
		public decimal ConcessionalRatioPenalty { get; set; }
		
		[From(14)]
		public decimal ConcessionalRatioHighSub { get; set; }
		
		[From(15)]
		public decimal GrandparentedFee { get; set; }
		
		[From(16)]
		public decimal RemoteAreaAllowance { get; set; }
		
		[From(17)]
		public decimal MaxAssessedAssets { get; set; }
		
		[From(18)]
		public decimal MinAssessedAssets { get; set; }
		
		[From(19)]
		public decimal MaxAccomCharge { get; set; }
		
		[From(20)]
		public decimal MaxAccomChargePensioner { get; set; }
		
		[From(21)]
		public decimal MaxAccomChargeNonCompliant { get; set; }
		
		[From(22)]
		public decimal PhasedRate { get; set; }
		
		[From(23)]
		public decimal ProtectedRate { get; set; }
		
		[From(24)]
		public decimal ExStandardRate { get; set; }
		
		[From(25)]
		public decimal ExNonStandardRate { get; set; }
		
		[From(26)]
		public decimal ExPhasedRate { get; set; }
		
		[From(27)]
		public decimal ExProtectedRate { get; set; }
		
		[From(28)]
		public decimal BasicDailyFeeSupp { get; set; }
		
	}
		
	
	public class ResAccommodationRespite : BasicBase
	{
		/// <summary>
		/// The two respite maximums are ints, and the four amounts after them are decimals.
		/// </summary>
		[From(29)]
		public int MaxRespiteNormal { get; set; }
		
		[From(30)]
		public int MaxRespiteSpecial { get; set; }
		
		[From(31)]
		public decimal RespiteSupplementHigh { get; set; }
		
		[From(32)]
		public decimal RespiteSupplementLow { get; set; }
		
		[From(33)]
		public decimal RRIHigh { get; set; }
		
		[From(34)]
		public decimal RRILow { get; set; }
	}
		
	
	public class ResAccommodationSubsidy : BasicBase
	{
		/// <summary>
		/// The subsidy block starts at column 35, straight after RRILow at column 34.
		/// </summary>
		[From(35)]
		public decimal NoBondAssisted { get; set; }
		
		[From(36)]
		public decimal NoBondConcessionalNormal { get; set; }
		
		[From(37)]
		public decimal NoBondConcessional40 { get; set; }
		
		[From(38)]
		public decimal NoBondTransitionalHigh { get; set; }
		
		[From(39)]
		public decimal NoBondTransitionalLow { get; set; }
		
		[From(40)]
		public decimal ViabilitySupplement { get; set; }
		
		[From(41)]
		public decimal PayrollTaxSupplement { get; set; }
		
		/// <summary>
		/// PayrollTaxMaxClass comes before PayrollTaxMinClass in the sheet (42 and 44), with
		/// PensionerSupplement between them.
		/// </summary>
		[From(42)]
		public int PayrollTaxMaxClass { get; set; }
		
		[From(43)]
		public decimal PensionerSupplement { get; set; }
		
		/// <summary>
		/// Like PayrollTaxMaxClass this is an int, while the columns around it are decimals.
		/// </summary>
		[From(44)]
		public int PayrollTaxMinClass { get; set; }
		
		[From(45)]
		public decimal ChargeExempt { get; set; }
		
		[From(46)]
		public decimal NoBondTransitionalUnCert { get; set; }
		
		[From(47)]
		public decimal MaxTransAccomSupp { get; set; }
		
		[From(48)]
		public decimal MaxAccomSupp { get; set; }
		
		/// <summary>
		/// Column 49 is the highest column read from a history row, so a new column for this row
		/// would take 50 or later.
		/// </summary>
		[From(49)]
		public decimal ViabilitySupplementLow { get; set; }
	}
}
