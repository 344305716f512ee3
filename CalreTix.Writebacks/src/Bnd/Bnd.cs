/*
 * Declares bond and lump-sum row types on BasicBase and the checks they run beyond their
 * attributes. Each OnValidate calls base.OnValidate first, then runs its own queries through the
 * Connection and records failures with AddError against a chosen property. BndAccomAgreement
 * checks that its location belongs to its accommodation, and it holds a BndBondAgreement whose
 * From indexes continue from 11. Payment, schedule and ledger rows share
 * BndValidate.ValidatePersonAgreement, which needs a matching accommodation agreement for the
 * person and date. Payments also check which card and cheque fields must be filled for the chosen
 * payment method.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using CalreTix.Writebacks.Base;
using CalreTix.Writebacks.Base.Attributes;
using CalreTix.Writebacks.Common;
using CalreTix.Writebacks.Res;

namespace CalreTix.Writebacks.Bnd
{
    public class BndAccomAgreement : BasicBase
    {
        [From(0)][FK(typeof(Person), required : true)] public string PersonId { get; set; }
        [From(1)] public DateTime? AgreementDate { get; set; }
        [From(2)][FK(typeof(ResAccommodation), required : true)] public string AccommodationCode { get; set; }
        [From(3)][FK(typeof(ResLocation), required : true)] public string LocationCode { get; set; }
        [From(4)][DbEnum(0)] public int? HasHardship { get; set; }
        [From(5)] public DateTime? ArrivalDate { get; set; }
        [From(6)] public DateTime? EffectiveDate { get; set; }
        [From(7)] public decimal Assets { get; set; }
        [From(8)] public decimal Interest { get; set; }
        [From(9)] public DateTime? TerminationDate { get; set; }
        [From(10)] public DateTime? PrevAgreementDate { get; set; }
        /// <summary>
        /// The bond fields live in a separate Inner object whose From indexes 11 to 34 continue
        /// this class's 0 to 10, so together the two cover 0 to 34.
        /// </summary>
        [Inner] public BndBondAgreement BndBondAgreement { get; set; }


        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            base.OnValidate(conn, dataCheckerCache);

            ValidateAccommodationLocation(conn);
        }

        private void ValidateAccommodationLocation(Connection conn)
        {
            // With no location there is nothing to pair, so the query is skipped and no error is
            // added; an empty AccommodationCode alone is not checked here.
            if (string.IsNullOrEmpty(LocationCode)) return;

            // Counts ResLocation rows with this code whose ResAccommodationUniq equals that of the
            // first ResAccommodation with the given code. The AddParam calls follow the order of
            // the ? placeholders, location then accommodation. If no accommodation matches, the
            // subquery yields NULL, the equality matches nothing, and the count is 0.
            var count = conn.FetchCount(
                @"SELECT COUNT(*) 
                  FROM   ResLocation 
                  WHERE  Code = ? 
                  AND    ResAccommodationUniq = (SELECT TOP 1 ResAccommodationUniq FROM ResAccommodation WHERE Code = ? ORDER BY Code)",
                cmd => cmd.AddParam("@ResLocationCode", LocationCode).AddParam("@ResAccommodationCode", AccommodationCode));
            // The error goes on LocationCode even when it is the accommodation code that has no
            // match.
            if (count <= 0)
                this.AddError(conn, () => LocationCode, "Location and Accommodation combination is not valid");
        }
    }

    /// <summary>
    /// Has no OnValidate of its own and is held by BndAccomAgreement through an Inner property;
    /// only ResBillAccommodationCode is tied to another table.
    /// </summary>
    public class BndBondAgreement : BasicBase
    {
        [From(11)] public int TransferPeriod { get; set; }
        [From(12)] public int PrevPeriod { get; set; }
        [From(13)] public decimal BondValue { get; set; }
        [From(14)][DbEnum(0)] public int? BondType { get; set; }
        [From(15)] public decimal LumpSumAmount { get; set; }
        [From(16)] public decimal LumpSumEquivalent { get; set; }
        [From(17)] public decimal AnnualRetention { get; set; }
        [From(18)] public decimal TransferAnnualRetention { get; set; }
        [From(19)] public decimal PaymentAnnualRetention { get; set; }
        [From(20)][DbEnum(0)] public int? PeriodicPaymentInterval { get; set; }
        [From(21)] public decimal PeriodicTransferRetentions { get; set; }
        [From(22)] public decimal PeriodicPayRetentionsDuring { get; set; }
        [From(23)] public decimal PeriodicPayRetentionsAfter { get; set; }
        [From(24), DbEnum(0)] public int? PostInterestFlag { get; set; }
        [From(25)] public int PeriodOfGraceLumpSumPayment { get; set; }
        [From(26)] public int PeriodOfGracePeriodicPayment { get; set; }
        [From(27)] public int MinMonths { get; set; }
        [From(28), FK(typeof(ResAccommodation), required : true)] public string ResBillAccommodationCode { get; set; }
        [From(29)][DbEnum(0)] public int? PayDue { get; set; }
        [From(30)] public DateTime? NotificationDate { get; set; }
        [From(31)] public decimal RefundedAmount { get; set; }
        [From(32)][DbEnum(0)] public int? RefundType { get; set; }
        [From(33)] public DateTime? RefundDate { get; set; }
        [From(34)] public DateTime? RefundDateLimit { get; set; }
    }

    public class BndLumpSumPayment : BasicBase
    {
        [From(0)][FK(typeof(Person), required : true)] public string PersonId { get; set; }
        [From(1)] public DateTime? AgreementDate { get; set; }
        /// <summary>
        /// PaymentMethod is a non-nullable int, so an unset value is 0, and ValidatePaymentMethod
        /// then applies the cash rules.
        /// </summary>
        [From(2)][DbEnum(0)] public int PaymentMethod { get; set; }
        [From(3)] public DateTime? PaymentDate { get; set; }
        [From(4)] public string Description { get; set; }
        [From(5)] public decimal Amount { get; set; }
        [From(6)][DbEnum(-1)] public int? CreditCardTransaction { get; set; }
        [From(7)] public string CardNumber { get; set; }
        [From(8)] public DateTime? CardExpiry { get; set; }
        [From(9)] public string CardName { get; set; }
        [From(10)] public string ChequeNumber { get; set; }
        [From(11)] public string ChequeDrawer { get; set; }
        [From(12)] public DateTime? ChequeDate { get; set; }
        [From(13)] public string ChequeBankName { get; set; }
        [From(14)] public string ChequeBSBBranch { get; set; }

        /// <summary>
        /// The agreement check and the payment-method checks each add their own errors, and neither
        /// returns early, so one row can collect errors from both.
        /// </summary>
        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            base.OnValidate(conn, dataCheckerCache);

            BndValidate.ValidatePersonAgreement(conn, this, PersonId, AgreementDate, () => PersonId);

            ValidatePaymentMethod(conn);
        }

        private void ValidatePaymentMethod(Connection conn)
        {
            // Codes 0, 1 and 2 select cash, credit and cheque; any other value skips the card and
            // cheque checks entirely.
            switch (PaymentMethod)
            {
                case 0:
                    ValidatePaymentCash(conn);
                    break;
                case 1:
                    ValidatePaymentCredit(conn);
                    break;
                case 2:
                    ValidatePaymentCheque(conn);
                    break;
            }
        }

        /// <summary>
        /// Cash allows neither cheque nor card details, so every field in both groups must be
        /// empty.
        /// </summary>
        private void ValidatePaymentCash(Connection conn)
        {
            ValidateCheque(conn, "Cash", required : false);
            ValidateCredit(conn, "Cash", required : false);
        }

        private void ValidatePaymentCredit(Connection conn)
        {
            ValidateCheque(conn, "Credit", required : false);
            ValidateCredit(conn, "Credit", required : true);
        }

        private void ValidatePaymentCheque(Connection conn)
        {
            ValidateCredit(conn, "Cheque", required : false);
            ValidateCheque(conn, "Cheque", required : true);
        }

        /// <summary>
        /// The XOR flags a field whose presence differs from required. With required true, an empty
        /// ChequeNumber gives true ^ false, which adds the "is required" error. With required
        /// false, a ChequeNumber of "123" gives false ^ true, which adds the "must be empty" error.
        /// Each field is tested on its own, so several errors can be added in one call.
        /// </summary>
        private void ValidateCheque(Connection conn, string paymentMethod, bool required)
        {
            var message = required
                          ? $"<pname> is required when Payment Method is {paymentMethod}"
                          : $"<pname> must be empty when Payment Method is {paymentMethod}";

            if (required ^ !string.IsNullOrEmpty(ChequeNumber)) this.AddError(conn, () => ChequeNumber, message);
            if (required ^ !string.IsNullOrEmpty(ChequeDrawer)) this.AddError(conn, () => ChequeDrawer, message);
            if (required ^ ChequeDate.HasValue) this.AddError(conn, () => ChequeDate, message);
            if (required ^ !string.IsNullOrEmpty(ChequeBankName)) this.AddError(conn, () => ChequeBankName, message);
            if (required ^ !string.IsNullOrEmpty(ChequeBSBBranch)) this.AddError(conn, () => ChequeBSBBranch, message);
        }

        /// <summary>
        /// Applies the same XOR rule as ValidateCheque to the four card fields.
        /// </summary>
        private void ValidateCredit(Connection conn, string paymentMethod, bool required)
        {
            var message = required
                          ? $"<pname> is required when Payment Method is {paymentMethod}"
                          : $"<pname> must be empty when Payment Method is {paymentMethod}";

            // -1 counts as empty, the same as null.
            if (required ^ (CreditCardTransaction.HasValue && CreditCardTransaction != -1)) this.AddError(conn, () => CreditCardTransaction, message);
            if (required ^ !string.IsNullOrEmpty(CardNumber)) this.AddError(conn, () => CardNumber, message);
            if (required ^ CardExpiry.HasValue) this.AddError(conn, () => CardExpiry, message);
            if (required ^ !string.IsNullOrEmpty(CardName)) this.AddError(conn, () => CardName, message);
        }


    }

    public class BndLumpSumPaySchedule : BasicBase
    {
        [From(0)][FK(typeof(Person), required : true)] public string PersonId { get; set; }
        [From(1)] public DateTime? AgreementDate { get; set; }
        [From(2)] public decimal Amount { get; set; }
        [From(3)] public DateTime? DueDate { get; set; }

        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            base.OnValidate(conn, dataCheckerCache);

            BndValidate.ValidatePersonAgreement(conn, this, PersonId, AgreementDate, () => PersonId);
        }
    }

    public class BndLedger : BasicBase
    {
        /// <summary>
        /// Here PersonId is tied to ResResident, while the payment and schedule rows use Person;
        /// the agreement check still looks the id up in the Person table.
        /// </summary>
        [From(0)][FK(typeof(ResResident), required : true)] public string PersonId { get; set; }
        [From(1)] public DateTime? AgreementDate { get; set; }
        [From(2)] public int? TransactionType { get; set; }
        [From(3)] public decimal Amount { get; set; }
        [From(4)] public DateTime? AppliedDate { get; set; }
        [From(5)] public string Description { get; set; }

        /// <summary>
        /// Maps the transaction type text to its stored code; values outside this list are allowed
        /// through.
        /// </summary>
        public void SetTransactionType(string value, Connection conn)
        {
            // For example, the text "Interest Paid" sets TransactionType to 12291.
            CreateConversion(conn, () => TransactionType, null)
                .Add(12290, "Interest Due")
                .Add(12291, "Interest Paid")
                .Add(12292, "Transfer")
                .Add(12296, "Interest Refund")
                .Add(12300, "Other Charge")
                .Convert(this, value, allowUnconvertableValues : true);
        }

        protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
        {
            base.OnValidate(conn, dataCheckerCache);

            BndValidate.ValidatePersonAgreement(conn, this, PersonId, AgreementDate, () => PersonId);
        }
    }

    /// <summary>
    /// Shared by BndLumpSumPayment, BndLumpSumPaySchedule and BndLedger, each of which calls it
    /// after base.OnValidate.
    /// </summary>
    static class BndValidate
    {
        /// <summary>
        /// Counts accommodation agreements for the first Person whose PersonId matches and whose
        /// AgreementDate equals the given one exactly. An unknown person makes the subquery NULL
        /// and the count 0. The error goes on whichever property personProperty names; each caller
        /// passes PersonId.
        /// </summary>
        public static void ValidatePersonAgreement(Connection conn, BasicBase instance, string personId, DateTime? agreementDate, Expression<Func<object>> personProperty)
        {
            // A row without an AgreementDate matches no agreement, so it gets the error too.
            var count = conn.FetchCount(
                @"SELECT COUNT(*) 
                                           FROM   BndAccomAgreement 
                                           WHERE  PersonUniq    = (SELECT TOP 1 PersonUniq FROM Person WHERE PersonId = ? ORDER BY PersonId)
                                           AND    AgreementDate = ?",
                cmd => cmd.AddParam("@PersonId", personId).AddParam("@AgreementDate", agreementDate));
            if (count <= 0)
                instance.AddError(conn, personProperty, "Person Id and Agreement Date is not a valid Bond Agreement");
        }
    }
}
