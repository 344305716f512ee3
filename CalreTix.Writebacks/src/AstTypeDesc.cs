/*
 * Describes an asset type row in two layouts made of string properties. Each property is bound by
 * From to a column number, and most are checked as foreign keys into LegAccount or the
 * CrdDissection reference when BasicBase.Validate runs. AstTypeDesc_v2 uses columns 0 to 18, while
 * AstTypeDesc uses 0 to 16 and has no revaluation accounts. GetTableName strips the _v2 suffix, so
 * both layouts give the same table name. Each class's static FK property is the one Validate reads
 * when another row type declares FK(typeof(...)) on it.
 */
using CalreTix.Writebacks.Leg;
using System;

namespace CalreTix.Writebacks
{
    /// <summary>
    /// Declaration order does not follow column order here; GetIndex goes by the From number, so
    /// moving a property does not change its index.
    /// </summary>
    public class AstTypeDesc_v2 : BasicBase
    {
        /// <summary>
        /// Uniq marks TypeDescId as the property UniqAttribute.GetUniqProp returns, since it is the
        /// first one carrying the attribute.
        /// </summary>
        [From(0), Uniq]
        public string TypeDescId { get; set; }
        [From(1)]
        public string Description { get; set; }
        [From(2), FK(typeof(LegAccount))]
        public string AccOriginalCost { get; set; }
        [From(3), FK(typeof(LegAccount))]
        public string AccAcquistionClearing { get; set; }
        [From(4), FK(typeof(LegAccount))]
        public string AccDepreciation { get; set; }
        [From(5), FK(typeof(LegAccount))]
        public string AccDisposalDebit { get; set; }
        [From(6), FK(typeof(LegAccount))]
        public string AccDisposalCredit { get; set; }
        [From(7), FK(typeof(LegAccount))]
        public string AccDisposalClearing { get; set; }
        [From(8), FK(typeof(LegAccount))]
        public string AccSubsidyProvision { get; set; }
        /// <summary>
        /// Declared between columns 8 and 9 but bound to column 17, so GetIndex and GetFriendlyName
        /// use 17 for it.
        /// </summary>
        [From(17), FK(typeof(LegAccount))]
        public string AccRevaluationReserve { get; set; }
        [From(9), FK(typeof(LegAccount))]
        public string AccDepreciationExpense { get; set; }
        [From(10), FK(typeof(LegAccount))]
        public string AccGainOnDisposal { get; set; }
        [From(11), FK(typeof(LegAccount))]
        public string AccLossOnDisposal { get; set; }
        [From(12), FK(typeof(LegAccount))]
        public string AccSubsidy { get; set; }
        /// <summary>
        /// Column 18, the highest in this layout, is declared before columns 13 to 16.
        /// </summary>
        [From(18), FK(typeof(LegAccount))]
        public string AccRevaluationLoss { get; set; }
        /// <summary>
        /// A string reference makes Validate read the static property named CrdDissection on
        /// ForeignKeys, instead of an FK property on a type.
        /// </summary>
        [From(13), FK("CrdDissection")]
        public string CrdDissectionUniqDeprExp { get; set; }
        [From(14), FK("CrdDissection")]
        public string CrdDissectionUniqGainDisp { get; set; }
        [From(15), FK("CrdDissection")]
        public string CrdDissectionUniqLossDisp { get; set; }
        [From(16), FK("CrdDissection")]
        public string CrdDissectionUniqSubs { get; set; }

        /// <summary>
        /// Validate reaches this through FK(typeof(AstTypeDesc_v2)); each get builds a new checker,
        /// and Validate keeps the first one in its cache per PropertyInfo. The checker is typed on
        /// AstTypeDesc, the same as in the class below.
        /// </summary>
        public static DataChecker FK
        {
            get { return new DataChecker<AstTypeDesc>("Unknown Asset Type '<value>'"); }
        }
    }

    /// <summary>
    /// Layout without the revaluation columns; here column numbers 0 to 16 follow declaration
    /// order.
    /// </summary>
    public class AstTypeDesc : BasicBase
    {
        [From(0), Uniq]
        public string TypeDescId { get; set; }
        [From(1)]
        public string Description { get; set; }
        [From(2), FK(typeof(LegAccount))]
        public string AccOriginalCost { get; set; }
        [From(3), FK(typeof(LegAccount))]
        public string AccAcquistionClearing { get; set; }
        [From(4), FK(typeof(LegAccount))]
        public string AccDepreciation { get; set; }
        [From(5), FK(typeof(LegAccount))]
        public string AccDisposalDebit { get; set; }
        [From(6), FK(typeof(LegAccount))]
        public string AccDisposalCredit { get; set; }
        [From(7), FK(typeof(LegAccount))]
        public string AccDisposalClearing { get; set; }
        [From(8), FK(typeof(LegAccount))]
        public string AccSubsidyProvision { get; set; }
        [From(9), FK(typeof(LegAccount))]
        public string AccDepreciationExpense { get; set; }
        [From(10), FK(typeof(LegAccount))]
        public string AccGainOnDisposal { get; set; }
        [From(11), FK(typeof(LegAccount))]
        public string AccLossOnDisposal { get; set; }
        [From(12), FK(typeof(LegAccount))]
        public string AccSubsidy { get; set; }
        [From(13), FK("CrdDissection")]
        public string CrdDissectionUniqDeprExp { get; set; }
        [From(14), FK("CrdDissection")]
        public string CrdDissectionUniqGainDisp { get; set; }
        [From(15), FK("CrdDissection")]
        public string CrdDissectionUniqLossDisp { get; set; }
        [From(16), FK("CrdDissection")]
        public string CrdDissectionUniqSubs { get; set; }

        /// <summary>
        /// Read by Validate for any FK(typeof(AstTypeDesc)) property; a new checker is built on
        /// each get.
        /// </summary>
        public static DataChecker FK
        {
            get { return new DataChecker<AstTypeDesc>("Unknown Asset Type '<value>'"); }
        }
    }
}
