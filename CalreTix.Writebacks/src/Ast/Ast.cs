/*
 * Declares two asset row types on BasicBase, and each of their properties carries a From index
 * plus optional attributes. AstAsset ties its type, category, group, location and organisation
 * codes to other tables through FK attributes, all marked required. It also ties eleven account
 * codes and four dissection codes the same way, and exposes a static DataChecker whose message
 * names the field and the value. AstAsset_NoValidation_v3 repeats most of the same fields with no
 * FK attributes at all, keeps only Uniq and the DbEnum attributes, and lays out its From indexes
 * differently.
 */
using CalreTix.Writebacks.Base;
using System;
using CalreTix.Writebacks.Crd;
using CalreTix.Writebacks.Base.Attributes;
using CalreTix.Writebacks.Leg;

namespace CalreTix.Writebacks.Ast
{
    /// <summary>
    /// The From indexes run from 0 to 47 with no gaps or repeats, one for each property.
    /// </summary>
    public class AstAsset : BasicBase
    {
        [From(0)][Uniq] public string AssetId { get; set; }
        [From(1)] public string Description { get; set; }
        /// <summary>
        /// FK targets are given in two forms: a type, as here and for Organisation and LegAccount,
        /// or a table name string, as for AstGroupDesc, Location and CrdDissection.
        /// </summary>
        [From(2)][FK(typeof(AstTypeDesc), required : true)] public string AstTypeCode { get; set; }
        [From(3)][FK(typeof(AstCategory), required : true)] public string AstCategoryCode { get; set; }
        [From(4)] public DateTime? OrderDate { get; set; }
        [From(5)] public DateTime? PurchaseDate { get; set; }
        /// <summary>
        /// Amounts are non-nullable decimals while dates are nullable, so an amount that is never
        /// set stays 0 instead of null.
        /// </summary>
        [From(6)] public decimal PurchaseAmount { get; set; }
        [From(7)] public decimal Subsidy { get; set; }
        [From(8)] public DateTime? DisposalDate { get; set; }
        [From(9)] public decimal DisposalAmount { get; set; }
        [From(10)] public decimal ReplacementCost { get; set; }
        [From(11)] public DateTime? LastDepreciationDate { get; set; }
        [From(12)] public decimal LastDepreciationAmount { get; set; }
        [From(13)] public decimal CurrentValue { get; set; }
        [From(14)] public DateTime? RevalueDate { get; set; }
        [From(15)] public decimal RevalueAmount { get; set; }
        [From(16)] public DateTime? ExpiryDate { get; set; }
        [From(17)] public decimal BaseRate { get; set; }
        [From(18)] public decimal ActualRate { get; set; }
        [From(19)] public int LabelQuantity { get; set; }
        [From(20)] [FK("AstGroupDesc", required : true)] public string AstGroupDescCode { get; set; }
        [From(21)] [FK("Location", required :true)] public string LocationCode { get; set; }
        [From(22)] [FK(typeof(Organisation), required: true)] public string OrganisationCode { get; set; }
        [From(23)] public string LocationText { get; set; }
        /// <summary>
        /// Method and RateType are nullable chars with required DbEnum defaults 'P' and 'N';
        /// FlagManualRate below has an int default of 0 without required.
        /// </summary>
        [From(24)][DbEnum('P', required : true)] public char? Method { get; set; }
        [From(25)][DbEnum('N', required : true)] public char? RateType { get; set; }
        [From(26)] public decimal TotalYears { get; set; }
        [From(27)][DbEnum(0)] public int? FlagManualRate { get; set; }
        [From(28)] public string BarCode { get; set; }
        [From(29)] public string SerialNumber { get; set; }
        [From(30)] public string Model { get; set; }
        [From(31)] public string Notes { get; set; }
        [From(32)] public string MaintenanceHistory { get; set; }
        [From(33)][FK(typeof(LegAccount), required: true)] public string AccountCodeOrigCost { get; set; }
        [From(34)][FK(typeof(LegAccount), required: true)] public string AccountCodeAcqClear { get; set; }
        [From(35)][FK(typeof(LegAccount), required: true)] public string AccountCodeDepr { get; set; }
        [From(36)][FK(typeof(LegAccount), required: true)] public string AccountCodeDispDeb { get; set; }
        [From(37)][FK(typeof(LegAccount), required: true)] public string AccountCodeDispCrd { get; set; }
        [From(38)][FK(typeof(LegAccount), required: true)] public string AccountCodeDispClear { get; set; }
        [From(39)][FK(typeof(LegAccount), required: true)] public string AccountCodeSubsProv { get; set; }
        [From(40)][FK(typeof(LegAccount), required: true)] public string AccountCodeDeprExp { get; set; }
        [From(41)][FK(typeof(LegAccount), required: true)] public string AccountCodeGainDisp { get; set; }
        [From(42)][FK(typeof(LegAccount), required: true)] public string AccountCodeLossDisp { get; set; }
        [From(43)][FK(typeof(LegAccount), required: true)] public string AccountCodeSubs { get; set; }
        [From(44)][FK("CrdDissection", required: true)] public string CrdDissCodeDeprExp { get; set; }
        [From(45)][FK("CrdDissection", required: true)] public string CrdDissCodeGainDisp { get; set; }
        [From(46)][FK("CrdDissection", required: true)] public string CrdDissCodeLossDisp { get; set; }
        [From(47)][FK("CrdDissection", required: true)] public string CrdDissCodeSubs { get; set; }

        /// <summary>
        /// This property is expression-bodied, so each read builds a new DataChecker; the message
        /// keeps &lt;fname&gt; and &lt;value&gt; as placeholder tokens.
        /// </summary>
        public static DataChecker FK => new DataChecker<AstAsset>(@"Unknown <fname> '<value>'");
    }

    /// <summary>
    /// None of its code fields has an FK attribute, so the lookups AstAsset declares are absent;
    /// apart from From, only Uniq and the DbEnum attributes remain.
    /// </summary>
    public class AstAsset_NoValidation_v3 : BasicBase
    {
        [From(0)][Uniq] public string AssetId { get; set; }
        [From(1)] public string Description { get; set; }
        [From(2)] public string AstTypeCode { get; set; }
        [From(3)] public string AstCategoryCode { get; set; }
        [From(4)] public DateTime? OrderDate { get; set; }
        [From(5)] public DateTime? PurchaseDate { get; set; }
        [From(6)] public decimal PurchaseAmount { get; set; }
        [From(7)] public decimal Subsidy { get; set; }
        [From(8)] public DateTime? DisposalDate { get; set; }
        [From(9)] public decimal DisposalAmount { get; set; }
        [From(10)] public decimal ReplacementCost { get; set; }
        [From(11)] public DateTime? LastDepreciationDate { get; set; }
        [From(12)] public decimal LastDepreciationAmount { get; set; }
        [From(13)] public decimal CurrentValue { get; set; }
        [From(14)] public DateTime? RevalueDate { get; set; }
        [From(15)] public decimal RevalueAmount { get; set; }
        [From(16)] public DateTime? ExpiryDate { get; set; }
        [From(17)] public decimal BaseRate { get; set; }
        /// <summary>
        /// ActualRate is absent, so LabelQuantity takes index 18 here against 19 in AstAsset, and
        /// each later field sits one lower. TotalYears is also absent, so from FlagManualRate on
        /// the rest sit two lower: AccountCodeOrigCost is 31 here and 33 there.
        /// </summary>
        [From(18)] public int LabelQuantity { get; set; }
        [From(19)] public string AstGroupDescCode { get; set; }
        [From(20)] public string LocationCode { get; set; }
        [From(21)] public string OrganisationCode { get; set; }
        [From(22)] public string LocationText { get; set; }
        [From(23)][DbEnum('P', required : true)] public char? Method { get; set; }
        [From(24)][DbEnum('N', required : true)] public char? RateType { get; set; }
        [From(25)][DbEnum(0)] public int? FlagManualRate { get; set; }
        [From(26)] public string BarCode { get; set; }
        [From(27)] public string SerialNumber { get; set; }
        [From(28)] public string Model { get; set; }
        [From(29)] public string Notes { get; set; }
        [From(30)] public string MaintenanceHistory { get; set; }
        [From(31)] public string AccountCodeOrigCost { get; set; }
        [From(32)] public string AccountCodeAcqClear { get; set; }
        [From(33)] public string AccountCodeDepr { get; set; }
        [From(34)] public string AccountCodeDispDeb { get; set; }
        [From(35)] public string AccountCodeDispCrd { get; set; }
        [From(36)] public string AccountCodeDispClear { get; set; }
        [From(37)] public string AccountCodeSubsProv { get; set; }
        [From(38)] public string AccountCodeDeprExp { get; set; }
        [From(39)] public string AccountCodeGainDisp { get; set; }
        [From(40)] public string AccountCodeLossDisp { get; set; }
        [From(41)] public string AccountCodeSubs { get; set; }
        [From(42)] public string CrdDissCodeDeprExp { get; set; }
        [From(43)] public string CrdDissCodeGainDisp { get; set; }
        [From(44)] public string CrdDissCodeLossDisp { get; set; }
        [From(45)] public string CrdDissCodeSubs { get; set; }
        /// <summary>
        /// These three fields, at indexes 46 to 48, have no counterpart in AstAsset.
        /// </summary>
        [From(46)] public string AccountCodeRevaluationReserve { get; set; }
        [From(47)] public string AccountCodeRevaluationLoss { get; set; }
        [From(48)] public string ParentAssetCode { get; set; }
    }
}
