/*
 * Defines a Crd analysis record whose properties are tagged with From positions, with foreign-key
 * attributes linking its dissection field to CrdDissection and its account fields to LegAccount.
 * Validation adds one rule beyond those attributes: the bank account must be a LegAccount row
 * whose BankAccountType is 1.
 */
using CalreTix.Writebacks.Base.Attributes;
using System;
using System.Collections.Generic;

namespace CalreTix.Writebacks.Crd
{
    public class CrdAnalysis : BasicBase
    {
        [Uniq, From(0)]
        public string Code { get; set; }

        [From(1)]
        public string Description { get; set; }

        [From(2), DbEnum]
        public int? SkipDissection { get; set; }

        [From(3), FK("CrdDissection", true)]
        public string ExpenseDissection { get; set; }

        [From(4), FK(typeof(Leg.LegAccount), true)]
        public string ExpenseAccount { get; set; }

        [From(5), FK(typeof(Leg.LegAccount), true)]
        public string GSTClearingAccount { get; set; }
        
        [From(6), FK(typeof(Leg.LegAccount), true)]
        public string NormalSuspenseAccount { get; set; }

        [From(7), FK(typeof(Leg.LegAccount), true)]
        public string WithheldSuspsenceAccount { get; set; }

        [From(8), FK(typeof(Leg.LegAccount), true)]
        public string BankAccount { get; set; }

        [From(9), FK(typeof(Leg.LegAccount), true)]
        public string AlternativeSuspenseAccount { get; set; }

        /// <summary>
        /// Builds a new checker on every get. Its message template holds the &lt;fname&gt; and
        /// &lt;value&gt; placeholders, which are filled in when a check fails.
        /// </summary>
        public static DataChecker FK
        {
            get { return new DataChecker<CrdAnalysis>("Unknown <fname> '<value>'"); }
        }

        protected override void OnValidate(Connection conn, Dictionary<System.Reflection.PropertyInfo, DataChecker> dataCheckerCache)
        {
            ValidateBankAccount(conn);
        }

        /// <summary>
        /// Only BankAccount gets this extra rule; the other account fields rely on their FK
        /// attributes alone.
        /// </summary>
        private void ValidateBankAccount(Connection conn)
        {
            // Reuses the LegAccount checker with a stricter message and an added SQL filter. A
            // code that exists but has any BankAccountType other than 1 still fails.
            Leg.LegAccount.FK.Change("<pname> '<value>' does not have Bank Account Type set to Yes.", " AND BankAccountType = 1").Check(conn, this, () => BankAccount, true);
        }
    }
}
