/*
 * Describes one of an employee's payment destinations, tied to the employee by PersonId and
 * ordered by Sequence, with payment amount, flag fields and bank account details. SetBankBSB
 * passes an incoming BSB through SetBSB before it is stored.
 */
using md.Types;

using CalreTix.Writebacks.Pay;
using CalreTix.Writebacks.Leg;
using CalreTix.Writebacks.Crd;
using md.Library;
using CalreTix.Writebacks.Common;

namespace CalreTix.Writebacks.Pay
{
    #region PayEmployeeBank bespoke
    public class PayEmployeeBank : BasicBase
    {
        [From(0)]
        [FK(typeof(PayEmployee), true)]
        public string PersonId { get; set; }

        [From(1)]
        public int Sequence { get; set; }

        [From(2)]
        [DbEnum(0)]
        public int PaymentTypeFlag { get; set; }

        [From(3)]
        public decimal PaymentValue { get; set; }

        [From(4)]
        [DbEnum(0)]
        public int PaymentUnitFlag { get; set; }

        [From(5)]
        [DbEnum(0)]
        public int PeriodTypeFlag { get; set; }

        [From(6)]
        public string ChequePaidTo { get; set; }

        [From(7)]
        [FK(typeof(PayBank), true)]
        public string BankBSB { get; set; }

        [From(8)]
        public string DDTAccountName { get; set; }

        [From(9)]
        public string DDTAccountNr { get; set; }

        [From(10)]
        public string DDTReference { get; set; }

        [From(11)]
        [DbEnum(0)]
        public int IgnoreFlag { get; set; }

        /// <summary>
        /// BankBSB receives what SetBSB returns rather than the raw value, so the stored form is
        /// the one the PayBank FK attribute on BankBSB applies to.
        /// </summary>
        public void SetBankBSB(string value, Connection conn)
        {
            this.BankBSB = SetBSB(value);
        }
    }
    #endregion
}
