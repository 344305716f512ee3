/*
 * Describes one purchase order line: inventory item, quantity, unit of measure, rate, GST flag,
 * and an account or dissection to charge. OnValidate runs the base checks and then five line
 * checks in a fixed order. Each check adds errors without stopping the rest. Three of those checks
 * read Parent, so the header must assign Parent before any line is validated, or they fail with a
 * null reference.
 */
using System.Collections.Generic;

using md.Library;
using md.Types;
using System.Reflection;


namespace CalreTix.Writebacks.Pur
{
    public class TxDetailPurOrder : BasicBase
    {
        [From(0), FK(typeof(PurInventory), true)]
        public string PurInventoryCode { get; set; }

        [From(14)]
        public decimal Quantity { get; set; }

        [From(15), FK("PurUOM", true)]
        public string UOMCode { get; set; }

        [From(16)]
        public decimal Rate { get; set; }

        /// <summary>
        /// HasGST is held as a string rather than a flag, and ValidateHasGST accepts only 'Y' or
        /// 'N'.
        /// </summary>
        [From(17)]
        public string HasGST { get; set; }

        [From(18), FK(typeof(Leg.LegAccount), true)]
        public string LegAccountCode { get; set; }

        [From(19), FK(typeof(Crd.CrdDissection), true)]
        public string CrdDissectionCode { get; set; }

        [From(20)]
        public string Note { get; set; }

        /// <summary>
        /// Assigned in the headers validation
        /// </summary>
        public TxGroupPurOrder Parent { get; set; }

        protected override void OnValidate(Connection conn, System.Collections.Generic.Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            base.OnValidate(conn, dataCheckerCache);

            this.ValidateHasGST(conn);
            this.ValidateAccountOrDissection(conn);
            // The role checks still run when ValidateAccountOrDissection has already reported both
            // codes or neither; each one skips only when its own code is empty.
            this.ValidateRoleAccount(conn);
            this.ValidateRoleDissection(conn);
            this.ValidateSupplierInventory(conn);

        }

        private void ValidateSupplierInventory(Connection conn)
        {
            // Counts inventory rows with this InventoryId that either have no supplier or belong
            // to an Organisation whose Code is the header's SupplierCode.
            var cnt = conn.FetchCount(@"SELECT COUNT(*) FROM PurInventory WHERE InventoryId = ? 
                AND (OrganisationUniq IS NULL OR OrganisationUniq IN (SELECT OrganisationUniq FROM Organisation WHERE Code = ?))",
                cmd => cmd.AddParam("@InventoryCode", this.PurInventoryCode).AddParam("@SupplierCode", this.Parent.SupplierCode));

            // Exactly one match is required, so 0 fails. An item held both with no supplier and
            // under this supplier gives 2 and also fails.
            if (cnt != 1)
                this.AddError(conn, () => PurInventoryCode, "Supplier and Inventory Item is not valid.");
        }

        private void ValidateHasGST(Connection conn)
        {
            // The comparison is exact and case-sensitive, so null, empty, 'y' or 'Yes' all fail.
            if (this.HasGST != "Y" && this.HasGST != "N")
                this.AddError(conn, () => this.HasGST, string.Format("{0} can only be either 'Y' or 'N'", this.GetFriendlyName(conn, () => this.HasGST)));
        }

        private void ValidateRoleDissection(Connection conn)
        {
            if (string.IsNullOrEmpty(this.CrdDissectionCode))
                return;

            // Counts security groups coded as the header's CreatorRoleCode that are linked to a
            // dissection with this code; exactly one match is valid.
            var cnt = conn.FetchCount(@"SELECT COUNT(*) FROM SecurityGroup WHERE Code = ? AND SecurityGroupUniq IN 
                (SELECT SecurityGroupUniq FROM SecurityGroupPurCrdDissection WHERE CrdDissectionUniq IN (SELECT CrdDissectionUniq FROM CrdDissection WHERE Code = ?))",
                cmd => cmd.AddParam("@SecurityCode", this.Parent.CreatorRoleCode).AddParam("@DissectionCode", this.CrdDissectionCode));

            if (cnt != 1)
                this.AddError(conn, () => this.CrdDissectionCode, "Role and Dissection combination is not valid.");
        }

        private void ValidateRoleAccount(Connection conn)
        {
            if (string.IsNullOrEmpty(LegAccountCode))
                return;

            // Follows the same pattern as the dissection check, but matches the account on
            // LegAccount.FullAccountCode rather than a Code column.
            var cnt = conn.FetchCount(@"SELECT COUNT(*) FROM SecurityGroup WHERE Code = ? AND SecurityGroupUniq IN 
                (SELECT SecurityGroupUniq FROM SecurityGroupPurLegAccount WHERE LegAccountUniq IN (SELECT LegAccountUniq FROM LegAccount WHERE FullAccountCode = ?))",
                cmd => cmd.AddParam("@SecurityCode", this.Parent.CreatorRoleCode).AddParam("@AccountCode", this.LegAccountCode));

            if (cnt != 1)
                this.AddError(conn, () => this.LegAccountCode, "Role and Account combination is not valid.");
        }

        private void ValidateAccountOrDissection(Connection conn)
        {
            // Exactly one of the two codes must be filled. Both messages attach to LegAccountCode,
            // even when the dissection is the missing or extra field.
            if (string.IsNullOrEmpty(this.LegAccountCode) && string.IsNullOrEmpty(this.CrdDissectionCode))
                this.AddError(conn, () => this.LegAccountCode, "Account or Dissection is required.");

            if (!string.IsNullOrEmpty(this.LegAccountCode) && !string.IsNullOrEmpty(this.CrdDissectionCode))
                this.AddError(conn, () => this.LegAccountCode, "Only Account or Dissection needs to be entered.");
        }
    }
}
