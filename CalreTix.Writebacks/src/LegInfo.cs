/*
 * Holds ledger account-format settings. After the base validation it checks that the code size,
 * the dot position and the company structure fit together, adding one error for each rule that
 * fails.
 */
using System.Collections.Generic;
using md.Types;
using md.Types.Writeback;
using System.Linq;
using System.Data;
using System.Linq.Expressions;
using static CalreTix.Common.Is;

namespace CalreTix.Writebacks {
    public class LegInfo: BasicBase {
        [From(0)]public int    AccountCodeSize        { get; set; }
        [From(1)]public int?   AccountCodeDotPos      { get; set; }
        [From(2)]public long   AccountCompanyStructure   { get; set; }
        protected override void OnValidate(Connection conn, Dictionary<System.Reflection.PropertyInfo, DataChecker> dataCheckerCache) {
            base.OnValidate(conn, dataCheckerCache);
            ValidateAccountCodeSize(conn);
            ValidateAccountCodeDotPos(conn);
            ValidateAccountCompanyStructure(conn);
        }

        private void ValidateAccountCodeSize(Connection conn) {
            // The size must be 1 to 20 inclusive, so 0 and 21 each add an error.
            if (AccountCodeSize < 1 || AccountCodeSize > 20)
                Writebacks.AddError(conn, this, () => AccountCodeSize, "<pname> must be between 1 and 20.");
        }
        private void ValidateAccountCodeDotPos(Connection conn) {
            // AccountCodeDotPos is nullable and C# comparisons with null are false, so a missing
            // dot position passes. With size 10 the allowed range is 1 to 9.
            if (AccountCodeDotPos < 1 || AccountCodeDotPos >= AccountCodeSize) Writebacks.AddError(conn, this, () => AccountCodeDotPos, $"<pname> must be between 1 and {AccountCodeSize - 1}");
        }
        private void ValidateAccountCompanyStructure(Connection conn) {
            var lastX = 0;
            // Digits are read left to right and none may be smaller than the one before: 112344
            // passes, while 1213 fails at its third digit. Only the first failure is reported.
            foreach (var x in AccountCompanyStructure.ToString().Select(x => int.Parse(x.ToString()))) {
                if (x < lastX) {
                    Writebacks.AddError(conn, this, () => AccountCompanyStructure, "<pname> must be ordered in ascending values. Ex: 112344");
                    return;
                }
                lastX = x;
            }
        }
        
    }
}
