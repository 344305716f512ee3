/*
 * A table of purchase order rows that saves each one through the standard stored procedure for
 * TxGroupPurOrder. It carries a sequence number from row to row: a string returned by one save is
 * kept and copied into later rows whose SequenceNo is empty, so rows must be saved in order.
 */
using System;
using System.Linq.Expressions;
using CalreTix.Writebacks.Crd;

namespace CalreTix.Writebacks.Pur
{
    public class TxGroupPurOrderTable : Table<TxGroupPurOrder>
    {
        public TxGroupPurOrderTable(Connection conn)
            : base(conn)
        {

        }

        /// <summary>
        /// Starts null, so the first row saved keeps its own SequenceNo.
        /// </summary>
        private string SequenceNo { get; set; }

        protected override void SaveInternal(Connection conn, Row<TxGroupPurOrder> row)
        {
            // Only empty sequence numbers are filled; a row that has its own keeps it.
            if (!string.IsNullOrEmpty(SequenceNo) && string.IsNullOrEmpty(row.Object.SequenceNo)) row.Object.SequenceNo = SequenceNo;
            object saveResult = conn.ExecuteScalarProc(Extensions.GetStandardProcName<TxGroupPurOrder>(), cmd => AddParameters(row, cmd));
            // A result that is not a string, including null, leaves the kept number unchanged.
            if (saveResult is string) SequenceNo = (string) saveResult;
        }
    }
}
