/*
 * Represents one input row holding a full account code and up to 200 per-company marker columns,
 * and writes each marked pairing to the database. Save walks the company columns in numeric order
 * and skips any numbered above Parent.MaxCompanyCode. For each cell holding "x" it runs the
 * _LegAccountRecursiveCreate_WB procedure and adds up the integers those calls return.
 * CompanyIndexProperties finds the company columns by reflection and pairs each CompanyCodeN
 * property with its number N. Parent must be set before Save is called, because both the column
 * limit and the company code lookup come from it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace CalreTix.Writebacks.Leg
{
	/// <summary>
	/// Each instance is one input row, and the From attributes give the column each property is
	/// read from: the account code comes from column 0 and CompanyCodeN from column N.
	/// </summary>
	public class LegAccount : BasicBase
	{
		/// <summary>
		/// Builds a new DataChecker on every read, carrying a message template whose &lt;fname&gt;
		/// and &lt;value&gt; placeholders are filled in by the checker.
		/// </summary>
		public static DataChecker FK
		{
			get
			{
				return new DataChecker<LegAccount>("Unknown <fname> '<value>'");
			}
		}

		/// <summary>
		/// Save reads MaxCompanyCode and CompanyCodeFromColumnNumber from this, so it must be
		/// assigned first; with it null, Save throws a NullReferenceException as soon as the column
		/// filter runs.
		/// </summary>
		public LegAccounts Parent { get; set; }

		[From(0), Uniq] public string FullAccountCode { get; set; }

		/// <summary>
		/// CompanyCode1 through CompanyCode200 must keep the form "CompanyCode" followed by a plain
		/// integer, because CompanyIndexProperties and Save parse that suffix with int.Parse. Any
		/// other public property whose name starts with "CompanyCode" would make that parse throw.
		/// The suffix also equals the From index, so property N is read from column N.
		/// </summary>
		[From(1)] public string CompanyCode1 { get; set; }
		[From(2)] public string CompanyCode2 { get; set; }
		[From(3)] public string CompanyCode3 { get; set; }
		[From(4)] public string CompanyCode4 { get; set; }
		[From(5)] public string CompanyCode5 { get; set; }
		[From(6)] public string CompanyCode6 { get; set; }
		[From(7)] public string CompanyCode7 { get; set; }
		[From(8)] public string CompanyCode8 { get; set; }
		[From(9)] public string CompanyCode9 { get; set; }
		[From(10)] public string CompanyCode10 { get; set; }
		[From(11)] public string CompanyCode11 { get; set; }
		[From(12)] public string CompanyCode12 { get; set; }
		[From(13)] public string CompanyCode13 { get; set; }
		[From(14)] public string CompanyCode14 { get; set; }
		[From(15)] public string CompanyCode15 { get; set; }
		[From(16)] public string CompanyCode16 { get; set; }
		[From(17)] public string CompanyCode17 { get; set; }
		[From(18)] public string CompanyCode18 { get; set; }
		[From(19)] public string CompanyCode19 { get; set; }
		[From(20)] public string CompanyCode20 { get; set; }
		[From(21)] public string CompanyCode21 { get; set; }
		[From(22)] public string CompanyCode22 { get; set; }
		[From(23)] public string CompanyCode23 { get; set; }
		[From(24)] public string CompanyCode24 { get; set; }
		[From(25)] public string CompanyCode25 { get; set; }
		[From(26)] public string CompanyCode26 { get; set; }
		[From(27)] public string CompanyCode27 { get; set; }
		[From(28)] public string CompanyCode28 { get; set; }
		[From(29)] public string CompanyCode29 { get; set; }
		[From(30)] public string CompanyCode30 { get; set; }
		[From(31)] public string CompanyCode31 { get; set; }
		[From(32)] public string CompanyCode32 { get; set; }
		[From(33)] public string CompanyCode33 { get; set; }
		[From(34)] public string CompanyCode34 { get; set; }
		[From(35)] public string CompanyCode35 { get; set; }
		[From(36)] public string CompanyCode36 { get; set; }
		[From(37)] public string CompanyCode37 { get; set; }
		[From(38)] public string CompanyCode38 { get; set; }
		[From(39)] public string CompanyCode39 { get; set; }
		[From(40)] public string CompanyCode40 { get; set; }
		[From(41)] public string CompanyCode41 { get; set; }
		[From(42)] public string CompanyCode42 { get; set; }
		[From(43)] public string CompanyCode43 { get; set; }
		[From(44)] public string CompanyCode44 { get; set; }
		[From(45)] public string CompanyCode45 { get; set; }
		[From(46)] public string CompanyCode46 { get; set; }
		[From(47)] public string CompanyCode47 { get; set; }
		[From(48)] public string CompanyCode48 { get; set; }
		[From(49)] public string CompanyCode49 { get; set; }
		[From(50)] public string CompanyCode50 { get; set; }
		[From(51)] public string CompanyCode51 { get; set; }
		[From(52)] public string CompanyCode52 { get; set; }
		[From(53)] public string CompanyCode53 { get; set; }
		[From(54)] public string CompanyCode54 { get; set; }
		[From(55)] public string CompanyCode55 { get; set; }
		[From(56)] public string CompanyCode56 { get; set; }
		[From(57)] public string CompanyCode57 { get; set; }
		[From(58)] public string CompanyCode58 { get; set; }
		[From(59)] public string CompanyCode59 { get; set; }
		[From(60)] public string CompanyCode60 { get; set; }
		[From(61)] public string CompanyCode61 { get; set; }
		[From(62)] public string CompanyCode62 { get; set; }
		[From(63)] public string CompanyCode63 { get; set; }
		[From(64)] public string CompanyCode64 { get; set; }
		[From(65)] public string CompanyCode65 { get; set; }
		[From(66)] public string CompanyCode66 { get; set; }
		[From(67)] public string CompanyCode67 { get; set; }
		[From(68)] public string CompanyCode68 { get; set; }
		[From(69)] public string CompanyCode69 { get; set; }
		[From(70)] public string CompanyCode70 { get; set; }
		[From(71)] public string CompanyCode71 { get; set; }
		[From(72)] public string CompanyCode72 { get; set; }
		[From(73)] public string CompanyCode73 { get; set; }
		[From(74)] public string CompanyCode74 { get; set; }
		[From(75)] public string CompanyCode75 { get; set; }
		[From(76)] public string CompanyCode76 { get; set; }
		[From(77)] public string CompanyCode77 { get; set; }
		[From(78)] public string CompanyCode78 { get; set; }
		[From(79)] public string CompanyCode79 { get; set; }
		[From(80)] public string CompanyCode80 { get; set; }
		[From(81)] public string CompanyCode81 { get; set; }
		[From(82)] public string CompanyCode82 { get; set; }
		[From(83)] public string CompanyCode83 { get; set; }
		[From(84)] public string CompanyCode84 { get; set; }
		[From(85)] public string CompanyCode85 { get; set; }
		[From(86)] public string CompanyCode86 { get; set; }
		[From(87)] public string CompanyCode87 { get; set; }
		[From(88)] public string CompanyCode88 { get; set; }
		[From(89)] public string CompanyCode89 { get; set; }
		[From(90)] public string CompanyCode90 { get; set; }
		[From(91)] public string CompanyCode91 { get; set; }
		[From(92)] public string CompanyCode92 { get; set; }
		[From(93)] public string CompanyCode93 { get; set; }
		[From(94)] public string CompanyCode94 { get; set; }
		[From(95)] public string CompanyCode95 { get; set; }
		[From(96)] public string CompanyCode96 { get; set; }
		[From(97)] public string CompanyCode97 { get; set; }
		[From(98)] public string CompanyCode98 { get; set; }
		[From(99)] public string CompanyCode99 { get; set; }
		[From(100)] public string CompanyCode100 { get; set; }
		[From(101)] public string CompanyCode101 { get; set; }
		[From(102)] public string CompanyCode102 { get; set; }
		[From(103)] public string CompanyCode103 { get; set; }
		[From(104)] public string CompanyCode104 { get; set; }
		[From(105)] public string CompanyCode105 { get; set; }
		[From(106)] public string CompanyCode106 { get; set; }
		[From(107)] public string CompanyCode107 { get; set; }
		[From(108)] public string CompanyCode108 { get; set; }
		[From(109)] public string CompanyCode109 { get; set; }
		[From(110)] public string CompanyCode110 { get; set; }
		[From(111)] public string CompanyCode111 { get; set; }
		[From(112)] public string CompanyCode112 { get; set; }
		[From(113)] public string CompanyCode113 { get; set; }
		[From(114)] public string CompanyCode114 { get; set; }
		[From(115)] public string CompanyCode115 { get; set; }
		[From(116)] public string CompanyCode116 { get; set; }
		[From(117)] public string CompanyCode117 { get; set; }
		[From(118)] public string CompanyCode118 { get; set; }
		[From(119)] public string CompanyCode119 { get; set; }
		[From(120)] public string CompanyCode120 { get; set; }
		[From(121)] public string CompanyCode121 { get; set; }
		[From(122)] public string CompanyCode122 { get; set; }
		[From(123)] public string CompanyCode123 { get; set; }
		[From(124)] public string CompanyCode124 { get; set; }
		[From(125)] public string CompanyCode125 { get; set; }
		[From(126)] public string CompanyCode126 { get; set; }
		[From(127)] public string CompanyCode127 { get; set; }
		[From(128)] public string CompanyCode128 { get; set; }
		[From(129)] public string CompanyCode129 { get; set; }
		[From(130)] public string CompanyCode130 { get; set; }
		[From(131)] public string CompanyCode131 { get; set; }
		[From(132)] public string CompanyCode132 { get; set; }
		[From(133)] public string CompanyCode133 { get; set; }
		[From(134)] public string CompanyCode134 { get; set; }
		[From(135)] public string CompanyCode135 { get; set; }
		[From(136)] public string CompanyCode136 { get; set; }
		[From(137)] public string CompanyCode137 { get; set; }
		[From(138)] public string CompanyCode138 { get; set; }
		[From(139)] public string CompanyCode139 { get; set; }
		[From(140)] public string CompanyCode140 { get; set; }
		[From(141)] public string CompanyCode141 { get; set; }
		[From(142)] public string CompanyCode142 { get; set; }
		[From(143)] public string CompanyCode143 { get; set; }
		[From(144)] public string CompanyCode144 { get; set; }
		[From(145)] public string CompanyCode145 { get; set; }
		[From(146)] public string CompanyCode146 { get; set; }
		[From(147)] public string CompanyCode147 { get; set; }
		[From(148)] public string CompanyCode148 { get; set; }
		[From(149)] public string CompanyCode149 { get; set; }
		[From(150)] public string CompanyCode150 { get; set; }
		[From(151)] public string CompanyCode151 { get; set; }
		[From(152)] public string CompanyCode152 { get; set; }
		[From(153)] public string CompanyCode153 { get; set; }
		[From(154)] public string CompanyCode154 { get; set; }
		[From(155)] public string CompanyCode155 { get; set; }
		[From(156)] public string CompanyCode156 { get; set; }
		[From(157)] public string CompanyCode157 { get; set; }
		[From(158)] public string CompanyCode158 { get; set; }
		[From(159)] public string CompanyCode159 { get; set; }
		[From(160)] public string CompanyCode160 { get; set; }
		[From(161)] public string CompanyCode161 { get; set; }
		[From(162)] public string CompanyCode162 { get; set; }
		[From(163)] public string CompanyCode163 { get; set; }
		[From(164)] public string CompanyCode164 { get; set; }
		[From(165)] public string CompanyCode165 { get; set; }
		[From(166)] public string CompanyCode166 { get; set; }
		[From(167)] public string CompanyCode167 { get; set; }
		[From(168)] public string CompanyCode168 { get; set; }
		[From(169)] public string CompanyCode169 { get; set; }
		[From(170)] public string CompanyCode170 { get; set; }
		[From(171)] public string CompanyCode171 { get; set; }
		[From(172)] public string CompanyCode172 { get; set; }
		[From(173)] public string CompanyCode173 { get; set; }
		[From(174)] public string CompanyCode174 { get; set; }
		[From(175)] public string CompanyCode175 { get; set; }
		[From(176)] public string CompanyCode176 { get; set; }
		[From(177)] public string CompanyCode177 { get; set; }
		[From(178)] public string CompanyCode178 { get; set; }
		[From(179)] public string CompanyCode179 { get; set; }
		[From(180)] public string CompanyCode180 { get; set; }
		[From(181)] public string CompanyCode181 { get; set; }
		[From(182)] public string CompanyCode182 { get; set; }
		[From(183)] public string CompanyCode183 { get; set; }
		[From(184)] public string CompanyCode184 { get; set; }
		[From(185)] public string CompanyCode185 { get; set; }
		[From(186)] public string CompanyCode186 { get; set; }
		[From(187)] public string CompanyCode187 { get; set; }
		[From(188)] public string CompanyCode188 { get; set; }
		[From(189)] public string CompanyCode189 { get; set; }
		[From(190)] public string CompanyCode190 { get; set; }
		[From(191)] public string CompanyCode191 { get; set; }
		[From(192)] public string CompanyCode192 { get; set; }
		[From(193)] public string CompanyCode193 { get; set; }
		[From(194)] public string CompanyCode194 { get; set; }
		[From(195)] public string CompanyCode195 { get; set; }
		[From(196)] public string CompanyCode196 { get; set; }
		[From(197)] public string CompanyCode197 { get; set; }
		[From(198)] public string CompanyCode198 { get; set; }
		[From(199)] public string CompanyCode199 { get; set; }
		/// <summary>
		/// A further CompanyCode201 would be found by reflection and filtered by MaxCompanyCode
		/// like the rest, with nothing else here needing to change.
		/// </summary>
		[From(200)] public string CompanyCode200 { get; set; }

		/// <summary>
		/// Returns the sum of the scalar results of one procedure call per marked column. A row
		/// with no marks, or with marks only beyond MaxCompanyCode, makes no calls and returns 0.
		/// </summary>
		public int Save(Connection conn)
		{
			int legAccountCompanyCodesCreated = 0;
			// Keys are the numeric suffixes. With MaxCompanyCode 3, only CompanyCode1,
			// CompanyCode2 and CompanyCode3 are examined, in that order. A MaxCompanyCode of 0 or
			// less examines none.
			foreach (var prop in CompanyIndexProperties.Where(x => x.Key <= Parent.MaxCompanyCode).Select(x => x.Value))
			{
				// Every company property is declared as a string, so this cast holds; a null value
				// is skipped by the check below.
				string cellValue = (string)prop.GetValue(this, null);
				// The match ignores surrounding whitespace and letter case, so " X " and "x"
				// count, while "xx", "yes" and an empty cell do not.
				if (cellValue != null && string.Equals(cellValue.Trim(), "x", System.StringComparison.InvariantCultureIgnoreCase))
				{
					// The procedure's scalar result is cast to int and added to the total. The
					// total therefore sums what the procedure reports per call, not the number of
					// marked cells.
					legAccountCompanyCodesCreated += (int)conn.ExecuteScalarProc("_LegAccountRecursiveCreate_WB", cmd =>
					{
						cmd.AddParam("@AccountCode", FullAccountCode);
						// The column number is recovered from the property name again. For
						// CompanyCode12, removing "CompanyCode" leaves "12", and whatever
						// Parent.CompanyCodeFromColumnNumber(12) returns is sent as @CompanyCode.
						cmd.AddParam("@CompanyCode", Parent.CompanyCodeFromColumnNumber(int.Parse(prop.Name.Replace("CompanyCode", ""))));
						// Each call from this method passes Level as 0.
						cmd.AddParam("@Level", 0);
					});
				}
			}
			return legAccountCompanyCodesCreated;
		}

		/// <summary>
		/// The same company properties with their numbers dropped, still in ascending numeric
		/// order.
		/// </summary>
		public static IEnumerable<PropertyInfo> CompanyProperties
		{
			get { return CompanyIndexProperties.Select(x => x.Value); }
		}

		/// <summary>
		/// Rebuilt on each enumeration, because the LINQ chain is lazy: every caller that
		/// enumerates it repeats the reflection scan and the sort.
		/// </summary>
		public static IEnumerable<KeyValuePair<int, PropertyInfo>> CompanyIndexProperties
		{
			get
			{
				// GetProperties with no flags returns both instance and static public properties,
				// so FK, CompanyProperties and this property are scanned too. None of them passes
				// the "CompanyCode" prefix test.
				var props = typeof(LegAccount).GetProperties();
				var companyProps = props.Where(x => x.Name.StartsWith("CompanyCode"));
				// The key is the integer after the prefix, for example 7 for CompanyCode7.
				var pairs = companyProps.Select(x => new KeyValuePair<int, PropertyInfo>(int.Parse(x.Name.Replace("CompanyCode", "")), x));
				// Sorting on the integer key keeps CompanyCode2 before CompanyCode10, which a sort
				// on names would reverse. Reflection gives no order to rely on here.
				var sortedPairs = pairs.OrderBy(x => x.Key);
				return sortedPairs;
			}
		}

	}
}
