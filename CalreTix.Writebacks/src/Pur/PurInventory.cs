/*
 * Describes one purchasing inventory item as fifteen properties tagged From(0) to From(14), with
 * InventoryId marked Uniq. The unit of measure, supplier, ledger account and dissection codes
 * carry FK markers: two give their target by type and two by name. TxDetailPurOrder points at this
 * class through FK(typeof(PurInventory)) on its PurInventoryCode.
 */
using System;

using CalreTix.Common;
using CalreTix.Writebacks.Crd;
using md.Library;
using CalreTix.Writebacks.Leg;


namespace CalreTix.Writebacks.Pur
{
    public class PurInventory : BasicBase
    {
        [From(0), Uniq]
        public string InventoryId { get; set; }

        [From(1)]
        public string Description { get; set; }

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
        /// Each get builds a new DataChecker, and its message template keeps the &lt;fname&gt; and
        /// &lt;value&gt; placeholders exactly as written.
        /// </summary>
        public static DataChecker FK
        {
            get
            {
                return new DataChecker<PurInventory>("Unknown <fname> '<value>'");
            }
        }
    }
}
