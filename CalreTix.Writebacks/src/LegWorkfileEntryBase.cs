/*
 * Base for ledger workfile entry rows. Validation checks that AccountCode names a posting account,
 * and Insert writes the entry through a stored procedure, returning its scalar result as text.
 * Subclasses can swap ProcName, override GetAmount to change the amount sent, and pass addParams
 * to add their own parameters.
 */
using System;
using System.Collections.Generic;
using md.Types;
using md.Types.Writeback;
using CalreTix.Writebacks.Leg;
using System.Linq.Expressions;
using System.Data;

namespace CalreTix.Writebacks {
    
    public abstract class LegWorkfileEntryBase: BasicBase {

        public int      Sequence                   { get; set; }
        [FK(typeof(LegAccount), true)] 
        public virtual string   AccountCode        { get; set; }
        public virtual  decimal  Amount              { get; set; }
        public virtual  string   TransactionNote     { get; set; }
        public virtual  string   Code                { get; set; }
        public virtual  string   Description         { get; set; }
        public virtual  DateTime TransactionDate     { get; set; }
        public virtual  string   GroupNotes          { get; set; }
        public virtual  string   Reference1          { get; set; }
        public virtual  string   Reference2          { get; set; }
        public virtual  string   TaxBASTransType     { get; set; }
        
        protected override void OnValidate(Connection conn, Dictionary<System.Reflection.PropertyInfo, DataChecker> dataCheckerCache) {
            // Only the posting-account check runs here; base.OnValidate is not called.
            ValidateAccountCode(conn);
        }
        private void ValidateAccountCode(Connection conn) {
            // Narrows the shared LegAccount checker with the extra condition AccountType = 0 and a
            // message saying the code is not a posting account.
            LegAccount.FK.Change("<pname> '<value>' is not a Posting Account", "AND AccountType = 0")
                .Check(conn, this, () => AccountCode, true);
        }
        protected string ProcName = "_LegWorkfileEntryInsert_WB";
        public virtual string Insert(Connection conn, string legWorkfileUniq, string legWorkfileGroupUniq, string taxBASTransactionUniq, Action<IDbCommand> addParams = null) {
            var res = conn.ExecuteScalarProc(ProcName, cmd => {
                    cmd
                       .AddParam("LegWorkfileGroupUniq", legWorkfileGroupUniq)
                       .AddParam("LegWorkfileUniq", legWorkfileUniq)
                       .AddParam("AccountCode", AccountCode)
                       .AddParam("Amount", GetAmount())
                       .AddParam("TransactionNote", TransactionNote)
                       .AddParam("Sequence", Sequence)
                       ;
                    // Runs after the base parameters are added, so callers extend the same
                    // command.
                    if (addParams != null) addParams(cmd);
                }

            );
            // Convert.ToString turns a null result into an empty string.
            return Convert.ToString(res);
        }
        protected virtual decimal GetAmount() {
            return Amount;
        }
    }
}
