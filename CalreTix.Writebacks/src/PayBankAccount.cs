/*
 * Holds a bank account record keyed by Code, whose BankBSB must match an existing PayBank, and
 * gives other rows a checker for referencing the account.
 */
using md.Types;
using md.Types.Writeback;

namespace CalreTix.Writebacks {
    public class PayBankAccount: BasicBase {
        [From(0)][Uniq]                     public string Code              { get; set; }
        [From(1)]                           public string AccountNr         { get; set; }
        [From(2)][FK(typeof(PayBank),true)] public string BankBSB           { get; set; }
        [From(3)]                           public string AccountName       { get; set; }
        [From(4)]                           public string DDTUserIdNumber   { get; set; }
        [From(5)]                           public string DDTDefaultReference { get; set; }
        [From(6)]                           public string DDTUserName       { get; set; }
        public void SetBankBSB(string value, Connection conn) {
            // Uses the same inherited SetBSB as PayBank, so account and bank BSBs go through the
            // same conversion before the PayBank lookup.
            BankBSB = SetBSB(value);
        }
        public static DataChecker FK { get { return new DataChecker<PayBankAccount>("Unknown <fname> '<value>'");} }
    }
}
