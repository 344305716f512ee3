// Stand-in for the care database server: purchasing, roster and trade procedures.
using System;
using System.Data;
using System.Linq;

namespace CareDb
{
    static partial class Procedures
    {
        /// <summary>The 1.70 layout of an inventory item is saved in PurInventory.</summary>
        static DataTable _PurInventory_v170Insert_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            return Insert(cmd, "PurInventory", args);
        }

        /// <summary>The second layout of a sale type is saved in TrdSaleType.</summary>
        static DataTable _TrdSaleType_v2Insert_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            return Insert(cmd, "TrdSaleType", args);
        }

        /// <summary>
        /// Whether the shift is free: 0 (smallint) when the schedule and domain already have a shift on that day
        /// in that position, else 1. Arguments: Overwrite, RosterType, schedule, domain, day, person, position, ...
        /// </summary>
        static DataTable _RosterGridValidate_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            var found = cmd.Query("SELECT COUNT(*) FROM RosterGrid WHERE ScheduleCode = ? AND DomainCode IS ? AND date(ShiftDay) = date(?) AND PositionY = ?",
                args[2].Value, args[3].Value, args[4].Value, args[6].Value);
            var result = new DataTable();
            result.Columns.Add("Valid", typeof(short));
            result.Rows.Add((short)(Convert.ToInt32(found.Rows[0][0]) == 0 ? 1 : 0));
            return result;
        }

        static DataTable _RosterGrid_v001Validate_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            return _RosterGridValidate_WB(cmd, args);
        }

        static DataTable _RosRosterGrid_v2Validate_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            return _RosterGridValidate_WB(cmd, args);
        }

        /// <summary>Saves a shift in RosterGrid; with Overwrite Y it replaces the shift in the same place.</summary>
        static DataTable _RosterGridInsert_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            if ((args[0].Value as string) == "Y")
                cmd.Query("DELETE FROM RosterGrid WHERE ScheduleCode = ? AND DomainCode IS ? AND date(ShiftDay) = date(?) AND PositionY = ?",
                    args[2].Value, args[3].Value, args[4].Value, args[6].Value);
            return Insert(cmd, "RosterGrid", args);
        }

        static DataTable _RosterGrid_v001Insert_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            return _RosterGridInsert_WB(cmd, args);
        }

        static DataTable _RosRosterGrid_v2Insert_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            return _RosterGridInsert_WB(cmd, args);
        }

        /// <summary>
        /// Adds the detail line to the order of the sequence number given, made from the header when it is
        /// not there yet; with none, a new order gets the next number. The order's sequence number comes back.
        /// </summary>
        static DataTable _TxGroupPurOrderInsert_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            var header = Part(args, "TxGroupPurOrder");
            var sequenceNo = header.Single(p => p.ParameterName == "SequenceNo");
            if (sequenceNo.Value == DBNull.Value)
                sequenceNo.Value = Convert.ToString(cmd.Query("SELECT COALESCE(MAX(CAST(SequenceNo AS INT)), 0) + 1 FROM TxGroupPurOrder").Rows[0][0]);
            var order = cmd.Query("SELECT TxGroupPurOrderUniq FROM TxGroupPurOrder WHERE SequenceNo = ?", sequenceNo.Value);
            var orderUniq = order.Rows.Count > 0 ? order.Rows[0][0] : Insert(cmd, "TxGroupPurOrder", header).Rows[0][0];
            Insert(cmd, "TxDetailPurOrder", Part(args, "TxDetailPurOrder")
                .Concat(new[] { new CareDbParameter { ParameterName = "TxGroupPurOrderUniq", Value = Convert.ToString(orderUniq) } }).ToArray());
            return cmd.Query("SELECT ? AS SequenceNo", sequenceNo.Value);
        }
    }
}
