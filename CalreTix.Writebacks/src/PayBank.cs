/*
 * Holds a bank branch record keyed by BSB. Validation adds a BSB check after the base rules, and
 * the Set methods translate text values into stored codes before assignment.
 */
using System;
using System.Collections.Generic;
using md.Types;
using md.Types.Writeback;

namespace CalreTix.Writebacks {
    public class PayBank: BasicBase {
        [From(0)][Uniq]public string BSB              { get; set; }
        [From(1)]      public string BankAbbreviation { get; set; }
        [From(2)]      public string BankName         { get; set; }
        [From(3)]      public string Branch           { get; set; }
        [From(4)]      public int AllowContra         { get; set; }
        [From(5)]      public string ContraRef        { get; set; }
        [From(6)]      public string BankDDTType      { get; set; }
        protected override void OnValidate(Connection conn, Dictionary<System.Reflection.PropertyInfo, DataChecker> dataCheckerCache) {
            base.OnValidate(conn, dataCheckerCache);
            ValidateBSB(conn, BSB, () => BSB, true);
        }
        public void SetBSB(string value, Connection conn) {
            // Normalises through the inherited single-argument SetBSB; the connection argument is
            // not used.
            BSB = SetBSB(value);
        }
        public void SetAllowContra(string value, Connection conn) {
            // Maps the words Single, Multiple and None to 1, 2 and 0.
            CreateConversion(conn, () => AllowContra)
                .Add(1       , new []{"Single"})
                .Add(2       , new []{"Multiple"})
                .Add(0       , new []{"None"})
                .Convert(this, value, true);
        }
        public void SetBankDDTType(string value, Connection conn) {
            // Maps Normal, PreProcessing and Blank to the single-character codes S, P and a space.
            CreateConversion(conn, () => BankDDTType)
                .Add("S"          , new []{"Normal"})
                .Add("P"          , new []{"PreProcessing"})
                .Add(" "          , new []{"Blank"})
                .Convert(this, value, true);
        }
        public static DataChecker FK { get { return new DataChecker<PayBank>("Unknown <fname> '<value>'");} }
    }
}
