/*
 * Describes a standing journal keyed by Code. It holds a supplier organisation, a reference, a
 * total amount, a purchase order, a TimesToApply count, an enum-coded period type, a start date
 * and enum-coded Paid and IsRCTI fields. Its Entry is read from positions 12 to 18, continuing
 * after the header's 0 to 11. The entry carries foreign keys to a dissection, an analysis, a
 * LegAccount and a GST category.
 */
using System;
using md.Types;

namespace CalreTix.Writebacks.Crd
{
    public class CrdStandJournal : BasicBase
    {
        [From(0)]
        [Uniq]
        public string Code { get; set; }

        [From(1)]
        public string Description { get; set; }

        /// <summary>
        /// OrganisationCode is declared as a foreign key to CrdSupplier, not to Organisation.
        /// </summary>
        [From(2)]
        [FK(typeof(CrdSupplier), IsDynamicFK = true)]
        public string OrganisationCode { get; set; }       

        [From(3)]
        public string SupplierReference { get; set; }

        /// <summary>
        /// TotalAmount, TimesToApply, StartDate and the enum ints are not nullable, so unset values
        /// are 0 or DateTime.MinValue.
        /// </summary>
        [From(4)]
        public decimal TotalAmount { get; set; }

        [From(5)]
        public string PurchaseOrder { get; set; }

        [From(6)]
        public int TimesToApply { get; set; }

        [From(7)]
        [DbEnum(0)]
        public int PeriodType { get; set; }
        

        [From(8)]
        public DateTime StartDate { get; set; }

        [From(9)]
        public string ABN { get; set; }

        [From(10)]
        [DbEnum(0)]
        public int Paid { get; set; }

        [From(11)]
        [DbEnum(0)]
        public int IsRCTI { get; set; }

        [Inner]
        public CrdStandJournalEntry Entry { get; set; }
    }

    public class CrdStandJournalEntry : BasicBase
    {
        [From(12)]
        [FK(typeof(CrdDissection), IsDynamicFK = true)]
        public string CrdDissectionCode { get; set; }

        [From(13)]
        [FK(typeof(CrdAnalysis), IsDynamicFK = true)]
        public string CrdAnalysisCode { get; set; }

        [From(14)]
        [FK(typeof(CalreTix.Writebacks.Leg.LegAccount), IsDynamicFK = true)]
        public string LegAccountCode { get; set; }

        [From(15)]
        [FK("TaxGSTCategory", IsDynamicFK = true)]
        public string TaxGSTCategoryCode { get; set; }

        [From(16)]
        public string Notes { get; set; }

        [From(17)]
        public decimal Amount { get; set; }

        [From(18)]
        [DbEnum(0)]
        public int Status { get; set; }
    }
}
