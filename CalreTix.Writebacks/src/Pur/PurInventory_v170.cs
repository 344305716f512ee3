/*
 * Carries the same fifteen From(0) to From(14) properties as PurInventory, with the same Uniq, FK
 * and DbEnum markers, and adds Brand as From(15). Unlike PurInventory, it declares no static FK
 * DataChecker of its own.
 */
using System;

using CalreTix.Common;
using CalreTix.Writebacks.Crd;
using md.Library;
using CalreTix.Writebacks.Leg;


namespace CalreTix.Writebacks.Pur
{
    /// <summary>
    /// Same as the PurInventory Writeback except that PurchasingItemUOMInfo
    /// is a separate table in Care, and the UOM is stored against the
    /// PurchasingItemRef. <see cref="PurInventory"/>
    /// </summary>
    public class PurInventory_v170 : BasicBase
    {
        [From(0), Uniq]
        public string InventoryId { get; set; }

        [From(1)]
        public string Description { get; set; }

        /// <summary>
        /// UOMNr is a plain int, so it can't be null, while the UOM code next to it at From(3) is a
        /// nullable string checked by FK.
        /// </summary>
        [From(2)]
        public int UOMNr { get; set; }

        [From(3), FK("PurUOM", true)]
        public string PurUOMCode { get; set; }

        [From(4), FK(typeof(CrdSupplier), true)]
        public string OrganisationCode { get; set; }

        [From(5)]
        public int PackageSize { get; set; }

        [From(6), FK(typeof(LegAccount), true)]
        public string LegAccountCode { get; set; }

        [From(7), FK("CrdDissection", true)]
        public string CrdDissectionCode { get; set; }

        [From(8), DbEnum(Is.None)]
        public int? GstStatus { get; set; }

        [From(9)]
        public decimal UnitPrice { get; set; }

        [From(10), DbEnum(Is.None)]
        public int? IsContractedPrice { get; set; }

        [From(11), DbEnum(Is.None)]
        public int? IsCapitalItem { get; set; }

        [From(12)]
        public DateTime? StartDate { get; set; }

        [From(13)]
        public DateTime? EndDate { get; set; }

        [From(14)]
        public string SupplierReference { get; set; }

        /// <summary>
        /// Brand is the only property here beyond index 14, and it has no FK, Uniq or DbEnum
        /// marker.
        /// </summary>
        [From(15)]
        public string Brand { get; set; }
    }
}
