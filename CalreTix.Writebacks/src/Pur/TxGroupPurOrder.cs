/*
 * A purchase order group header read from positional columns 1 to 13, holding one inner detail
 * record. Validation first points the detail back to this header, then runs base validation, then
 * required-field checks on five strings and two dates, then three database checks that the creator
 * role fits the operator, supplier and location. Each check adds its own error through
 * Writebacks.AddError, so one record can gather several errors in a single pass. SequenceNo can be
 * left empty and filled in by TxGroupPurOrderTable when the rows are saved.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using CalreTix.Writebacks.Crd;

namespace CalreTix.Writebacks.Pur
{
    public class TxGroupPurOrder : BasicBase
    {
        /// <summary>
        /// The operator is read from column 13, after the other fields; column 0 is not mapped in
        /// this class.
        /// </summary>
        [From(13)]
        [FK("Operator", true)]
        public string CreatorOperatorCode { get; set; }

        [From(1)]
        [FK("SecurityGroup", true)]
        public string CreatorRoleCode { get; set; }

        /// <summary>
        /// May be left empty; TxGroupPurOrderTable fills it from an earlier save's result.
        /// </summary>
        [From(2)]
        public string SequenceNo { get; set; }

        [From(3)]
        [FK(typeof(CrdSupplier), true)]
        public string SupplierCode { get; set; }

        [From(4)]
        [FK("Location", true)]
        public string LocationCode { get; set; }

        [From(5)]
        public DateTime? OrderDate { get; set; }

        [From(6)]
        public DateTime? DateDue { get; set; }

        [From(7)]
        public string QuoteReference { get; set; }

        [From(8)]
        public string Description { get; set; }

        [From(9)]
        public string UrgencyStatus { get; set; }

        [From(10)]
        public string DeliveryInstructions { get; set; }

        [From(11)]
        public string Contact { get; set; }

        [From(12)]
        public string Phone { get; set; }

        [Inner]
        public TxDetailPurOrder TxDetailPurOrder { get; set; }

        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            // Set before base.OnValidate so the detail refers to this header when any validation
            // runs.
            TxDetailPurOrder.Parent = this;

            base.OnValidate(conn, dataCheckerCache);

            // Required checks come first, but the combination checks still run when a field is
            // empty, so a missing role can add both a required error and combination errors.
            ValidateDateDue(conn);
            ValidateDescription(conn);
            ValidateLocation(conn);
            ValidateOperator(conn);
            ValidateOrderDate(conn);
            ValidateRoleCode(conn);
            ValidateSupplier(conn);
            ValidateOperatorRole(conn);
            ValidateRoleSupplier(conn);
            ValidateRoleLocation(conn);
        }

        private void ValidateRoleLocation(Connection conn)
        {
            // Counts the role only if one of its purchase locations has the given LocationId;
            // exactly one match is required.
            var result = conn.FetchCount(@"SELECT COUNT(*) FROM SecurityGroup WHERE Code = ? AND SecurityGroupUniq IN 
                (SELECT SecurityGroupUniq FROM SecurityGroupPurLocation WHERE PurLocationUniq IN (SELECT LocationUniq FROM Location WHERE LocationId = ?))", cmd => cmd.AddParam("@SecurityCode", CreatorRoleCode).AddParam("@LocationCode", LocationCode));
            if (result != 1)
                Writebacks.AddError(conn, this, () => LocationCode, "Role and Location combination is not valid.");
        }

        private void ValidateRoleSupplier(Connection conn)
        {
            // The supplier code is matched against Organisation.Code through the role's permitted
            // purchase suppliers.
            var result = conn.FetchCount(@"SELECT COUNT(*) FROM SecurityGroup WHERE Code = ? AND SecurityGroupUniq IN 
                (SELECT SecurityGroupUniq FROM SecurityGroupPurCrdSupplier WHERE Organisationuniq IN (SELECT OrganisationUniq FROM Organisation WHERE Code = ?))", cmd => cmd.AddParam("@SecurityCode", CreatorRoleCode).AddParam("@OrganisationCode", SupplierCode));
            if (result != 1)
                Writebacks.AddError(conn, this, () => SupplierCode, "Role and Supplier combination is not valid.");
        }

        private void ValidateOperatorRole(Connection conn)
        {
            // The operator must belong to the security group whose Code is the creator role.
            var result = conn.FetchCount("SELECT COUNT(*) FROM Operator WHERE OperatorId = ? AND OperatorUniq IN (SELECT OperatorUniq FROM SecurityGroupOperator WHERE SecurityGroupUniq IN (SELECT SecurityGroupUniq FROM SecurityGroup WHERE Code = ?))", cmd => cmd.AddParam("@OperatorCode", CreatorOperatorCode).AddParam("@SecurityCode", CreatorRoleCode));
            if (result != 1)
                Writebacks.AddError(conn, this, () => CreatorOperatorCode, "Operator and Role combination is not valid.");
        }

        private void ValidateOperator(Connection conn)
        {
            // check for null
            ValidateMissingString(conn, () => CreatorOperatorCode);
        }

        private void ValidateRoleCode(Connection conn)
        {
            // check for null
            ValidateMissingString(conn, () => CreatorRoleCode);
        }

        private void ValidateSupplier(Connection conn)
        {
            // check for null
            ValidateMissingString(conn, () => SupplierCode);
        }

        private void ValidateLocation(Connection conn)
        {
            // check for null
            ValidateMissingString(conn, () => LocationCode);
        }

        private void ValidateDescription(Connection conn)
        {
            // check for null
            ValidateMissingString(conn, () => Description);
        }

        private void ValidateOrderDate(Connection conn)
        {
            ValidateMissingDate(conn, () => OrderDate);
        }

        private void ValidateDateDue(Connection conn)
        {
            ValidateMissingDate(conn, () => DateDue);
        }

        private void ValidateMissingDate(Connection conn, Expression<Func<object>> prop)
        {
            // check for null
            DateTime? value = (DateTime?)prop.Compile().Invoke();
            // Compiles the expression on every call to read its current value; the cast needs a
            // DateTime? property such as OrderDate, and any other type throws.
            if (!value.HasValue) Writebacks.AddError(conn, this, prop, $"{GetFriendlyName(conn, prop)} is required.");
        }

        private void ValidateMissingString(Connection conn, Expression<Func<object>> prop)
        {
            // check for null
            string value = (string)prop.Compile().Invoke();
            // Null and empty both count as missing, but a value of only spaces passes.
            if (string.IsNullOrEmpty(value)) Writebacks.AddError(conn, this, prop, $"{GetFriendlyName(conn, prop)} is required.");
        }
    }
}
