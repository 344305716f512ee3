/*
 * Maps eleven positional input columns onto bank account transfer settings, with Code marked
 * unique and PayBankAccountCode checked against PayBankAccount. The two setters each build a
 * conversion table of stored value and label pairs for one property, then hand the incoming text
 * to Convert to set that property on this object.
 */
using System;
using System.Linq.Expressions;

namespace CalreTix.Writebacks.Pay {
    public class PayBankAccountTransferSettings : BasicBase
    {
        [From(0)]
        [Uniq]
        public string Code { get; set; }

        [From(1)]
        public string Description { get; set; }

        [From(2)]
        [FK(typeof(PayBankAccount), true)]
        public string PayBankAccountCode { get; set; }

        [From(3)]
        public string DDTUserIdNumber { get; set; }

        [From(4)]
        public string DDTUserName { get; set; }

        [From(5)]
        public int AllowContra { get; set; }

        [From(6)]
        public string BankDDTType { get; set; }

        [From(7)]
        public string ContraRef { get; set; }

        [From(8)]
        public string BankAbbreviation { get; set; }

        [From(9)]
        public string TransferFileName { get; set; }

        [From(10)]
        public string BPayBillerCode { get; set; }

        /// <summary>
        /// Pairs the AllowContra codes 1, 2 and 0 with the labels Single, Multiple and None, then
        /// converts value onto this object.
        /// </summary>
        public void SetAllowContra(string value, Connection conn)
        {
            CreateConversion(conn, () => AllowContra)
                .Add(1, "Single")
                .Add(2, "Multiple")
                .Add(0, "None")
                .Convert(this, value);
        }

        public void SetBankDDTType(string value, Connection conn)
        {
            // The Blank label pairs with a single space, not an empty string, so a blank type is
            // stored as one space.
            CreateConversion(conn, () => BankDDTType)
                .Add("S", "Normal")
                .Add("P", "PreProcessing")
                .Add(" ", "Blank")
                .Convert(this, value);
        }
    }
}
