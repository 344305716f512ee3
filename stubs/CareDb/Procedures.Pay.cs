// Stand-in for the care database server: pay procedures.
using System.Data;
using System.Linq;

namespace CareDb
{
    static partial class Procedures
    {
        /// <summary>An employee: the Person_ parameters make a Person row, the PayEmployee_ ones a PayEmployee row tied to
        /// that person and to the pay period schedule of its code.</summary>
        static DataTable _PayEmployeeInsert_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            var person = Insert(cmd, "Person", Part(args, "Person")).Rows[0][0];
            var employee = Insert(cmd, "PayEmployee", Part(args, "PayEmployee"));
            cmd.Query(@"UPDATE PayEmployee SET PersonUniq = ?,
                            PayPeriodScheduleUniq = (SELECT PayPeriodScheduleUniq FROM PayPeriodSchedule WHERE Code = PayEmployee.PeriodScheduleCode)
                        WHERE PayEmployeeUniq = ?", person, employee.Rows[0][0]);
            return employee;
        }

        static DataTable _PayEmployee_v2Insert_WB(CareDbCommand cmd, IDataParameter[] args) => _PayEmployeeInsert_WB(cmd, args);

        static DataTable _PayEmployee_v3Insert_WB(CareDbCommand cmd, IDataParameter[] args) => _PayEmployeeInsert_WB(cmd, args);

        /// <summary>Links a leave definition to a classification (and group), by their codes.</summary>
        static DataTable _PayClassificationLeaveInsert_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            return cmd.Query(@"INSERT INTO PayClassificationLeave (PayClassificationUniq, PayLeaveDefinitionUniq, PayGroupitemUniq, FulltimeFlag, ParttimeFlag, CasualFlag, ContractFlag)
                               VALUES ((SELECT PayClassificationUniq FROM PayClassification WHERE Code = ?), (SELECT PayLeaveDefinitionUniq FROM PayLeaveDefinition WHERE Code = ?),
                                       (SELECT PayGroupitemUniq FROM PayGroupitem WHERE Code = ?), ?, ?, ?, ?)", args.Select(p => p.Value).ToArray());
        }

        /// <summary>One cost centre's share of a pay split (code, description, cost centre code, percentage): the split is
        /// made on its first share, and a share of a cost centre the split already has is replaced.</summary>
        static DataTable _PaySplitInsert_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            object code = args[0].Value, costCentre = args[2].Value;
            if (cmd.Query("SELECT 1 FROM PaySplit WHERE Code = ?", code).Rows.Count == 0)
                cmd.Query("INSERT INTO PaySplit (Code, Description) VALUES (?, ?)", code, args[1].Value);
            cmd.Query(@"DELETE FROM PaySplitData WHERE PaySplitUniq = (SELECT PaySplitUniq FROM PaySplit WHERE Code = ?)
                          AND PayCostCentreUniq = (SELECT PayCostCentreUniq FROM PayCostCentre WHERE Code = ?)", code, costCentre);
            return cmd.Query(@"INSERT INTO PaySplitData (PaySplitUniq, PayCostCentreUniq, Percentage)
                               SELECT s.PaySplitUniq, c.PayCostCentreUniq, ? FROM PaySplit s, PayCostCentre c WHERE s.Code = ? AND c.Code = ?", args[3].Value, code, costCentre);
        }

        /// <summary>The v2 header and its items go to the same tables as the first ones.</summary>
        static DataTable _PayCurrentHeader_v2Insert_WB(CareDbCommand cmd, IDataParameter[] args) => Insert(cmd, "PayCurrentHeader", args);

        static DataTable _PayCurrentPayitem_v2Insert_WB(CareDbCommand cmd, IDataParameter[] args) => Insert(cmd, "PayCurrentPayitem", args);

        /// <summary>Removes a person's current pay: its header and its items.</summary>
        static DataTable _PayCurrentHeaderDelete_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            cmd.Query("DELETE FROM PayCurrentPayitem WHERE PersonId = ?", args[0].Value);
            return cmd.Query("DELETE FROM PayCurrentHeader WHERE PersonId = ?", args[0].Value);
        }

        /// <summary>An employee's classification, added or updated by the person and its sequence; the person and the
        /// classification are kept by their keys, which the pay checks read.</summary>
        static DataTable _PayEmployeeClassInsert_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            var row = Row(Resolve(cmd, Resolve(cmd, args, "PersonId", "SELECT PersonUniq FROM Person WHERE PersonId = ?"),
                "ClassificationCode", "SELECT PayClassificationUniq FROM PayClassification WHERE Code = ?"));
            return cmd.Query("SELECT ? AS Uniq", Save(cmd, "PayEmployeeClass", row, "PersonUniq", "Sequence"));
        }

        static DataTable _PayEmployeeClass_v2Insert_WB(CareDbCommand cmd, IDataParameter[] args) => _PayEmployeeClassInsert_WB(cmd, args);

        /// <summary>A leave type of an employee's current classification (person, leave type and classification codes)
        /// and the date its leave counts from.</summary>
        static DataTable _PayEmpClassLeaveInsert_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            return cmd.Query(@"INSERT INTO PayEmpClassLeave (PayEmployeeClassUniq, PayLeaveTypeUniq, OriginDate)
                               VALUES ((SELECT PayEmployeeClassUniq FROM PayEmployeeClass WHERE PersonUniq = (SELECT PersonUniq FROM Person WHERE PersonId = ?)
                                          AND PayClassificationUniq = (SELECT PayClassificationUniq FROM PayClassification WHERE Code = ?) AND EndDate IS NULL),
                                       (SELECT PayLeaveTypeUniq FROM PayLeaveType WHERE Code = ?), ?)",
                Value(args, "PersonId"), Value(args, "ClassificationCode"), Value(args, "LeaveTypeCode"), Value(args, "OriginDate"));
        }

        /// <summary>A leave an employee took: a row of the employee's leave, which the overlap check reads.</summary>
        static DataTable _PayEmployeeLeaveHistoryInsert_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            return Insert(cmd, "PayEmployeeLeave", Resolve(cmd, Resolve(cmd, args, "EmployeeId", "SELECT PersonUniq FROM Person WHERE PersonId = ?"),
                "LeaveTypeCode", "SELECT PayLeaveTypeUniq FROM PayLeaveType WHERE Code = ?"));
        }

        /// <summary>A position, added or updated by its code, which the table keeps as its number (PositionNr), the
        /// column the position checks read.</summary>
        static DataTable _HrmPositionInsert_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            return cmd.Query("SELECT ? AS Uniq", Save(cmd, "HrmPosition", Row(Resolve(cmd, args, "Code", "SELECT ? AS PositionNr")), "PositionNr"));
        }

        /// <summary>A qualification, added or updated by its code, which the table keeps as its QualificationId, the column
        /// the qualification check reads.</summary>
        static DataTable _HrmQualificationInsert_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            return cmd.Query("SELECT ? AS Uniq", Save(cmd, "HrmQualification", Row(Resolve(cmd, args, "Code", "SELECT ? AS QualificationId")), "QualificationId"));
        }
    }
}
