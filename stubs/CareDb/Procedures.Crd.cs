// Stand-in for the care database server: asset, bond, person, operator, security group, code update, supplier and dissection procedures.
using System;
using System.Data;
using System.Linq;

namespace CareDb
{
    static partial class Procedures
    {
        const string SecurityGroupUniq = "SELECT SecurityGroupUniq FROM SecurityGroup WHERE Code = ?";

        static object Value(IDataParameter[] args, string name)
        {
            return args.First(p => p.ParameterName.TrimStart('@') == name).Value;
        }

        /// <summary>The arguments of one table of a record that fills several (@Table_Name), named without the table.</summary>
        static IDataParameter[] Part(IDataParameter[] args, string table)
        {
            return args.Where(p => p.ParameterName.StartsWith("@" + table + "_"))
                .Select(p => (IDataParameter)new CareDbParameter { ParameterName = p.ParameterName.Substring(table.Length + 2), Value = p.Value }).ToArray();
        }

        static IDataParameter[] With(IDataParameter[] args, string name, object value)
        {
            return args.Concat(new[] { new CareDbParameter { ParameterName = name, Value = value } }).ToArray();
        }

        /// <summary>The arguments with the one named replaced by what the query finds for its value, named as the query's column.</summary>
        static IDataParameter[] Resolve(CareDbCommand cmd, IDataParameter[] args, string name, string sql)
        {
            return args.Select(p =>
            {
                if (p.ParameterName.TrimStart('@') != name)
                    return p;
                var found = cmd.Query(sql, p.Value);
                return new CareDbParameter { ParameterName = found.Columns[0].ColumnName, Value = found.Rows.Count > 0 ? Convert.ToString(found.Rows[0][0]) : null };
            }).ToArray();
        }

        /// <summary>Inserts a row of a table whose Uniq column is text, giving it its row id; the Uniq comes back.</summary>
        static string InsertKeyed(CareDbCommand cmd, string table, IDataParameter[] args)
        {
            var id = (string)Insert(cmd, table, args).Rows[0][0];
            cmd.Query(string.Format("UPDATE {0} SET {0}Uniq = rowid WHERE rowid = ?", table), id);
            return id;
        }

        /// <summary>The later asset type and asset layouts fill the same tables.</summary>
        static DataTable _AstTypeDesc_v2Insert_WB(CareDbCommand cmd, IDataParameter[] args) => Insert(cmd, "AstTypeDesc", args);
        static DataTable _AstAsset_NoValidation_v3Insert_WB(CareDbCommand cmd, IDataParameter[] args) => Insert(cmd, "AstAsset", args);

        static DataTable _OperatorInsert_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            return cmd.Query("SELECT ? AS OperatorUniq", InsertKeyed(cmd, "Operator", args));
        }

        static DataTable _Operator_v170Insert_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            return _OperatorInsert_WB(cmd, args);
        }

        static DataTable _Person_v2Insert_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            return Insert(cmd, "Person", args);
        }

        static DataTable _SuburbInsert_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            return Insert(cmd, "Suburb", Resolve(cmd, args, "SuburbName", "SELECT ? AS Suburb"));
        }

        /// <summary>The agreement of a person, with its bond.</summary>
        static DataTable _BndAccomAgreementInsert_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            var agreement = Insert(cmd, "BndAccomAgreement", Resolve(cmd, Part(args, "BndAccomAgreement"), "PersonId", "SELECT PersonUniq FROM Person WHERE PersonId = ?"));
            Insert(cmd, "BndBondAgreement", With(Part(args, "BndBondAgreement"), "BndAccomAgreementUniq", agreement.Rows[0][0]));
            return agreement;
        }

        static DataTable _SecurityGroupOperatorInsert_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            return Insert(cmd, "SecurityGroupOperator", Resolve(cmd, Resolve(cmd, args, "SecurityGroupCode", SecurityGroupUniq), "OperatorCode", "SELECT OperatorUniq FROM Operator WHERE OperatorId = ?"));
        }

        static DataTable _SecurityGroupPurLocationInsert_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            return Insert(cmd, "SecurityGroupPurLocation", Resolve(cmd, Resolve(cmd, args, "SecurityGroupCode", SecurityGroupUniq), "LocationCode", "SELECT LocationUniq AS PurLocationUniq FROM Location WHERE LocationId = ?"));
        }

        static DataTable _SecurityGroupPurCrdSupplierInsert_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            return Insert(cmd, "SecurityGroupPurCrdSupplier", Resolve(cmd, Resolve(cmd, args, "SecurityGroupCode", SecurityGroupUniq), "SupplierCode", "SELECT OrganisationUniq FROM Organisation WHERE Code = ?"));
        }

        static DataTable _SecurityGroupPurCrdDissectionInsert_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            return Insert(cmd, "SecurityGroupPurCrdDissection", Resolve(cmd, Resolve(cmd, args, "SecurityGroupCode", SecurityGroupUniq), "DissectionCode", "SELECT CrdDissectionUniq FROM CrdDissection WHERE Code = ?"));
        }

        static DataTable _SecurityGroupPurLegAccountInsert_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            return Insert(cmd, "SecurityGroupPurLegAccount", Resolve(cmd, Resolve(cmd, args, "SecurityGroupCode", SecurityGroupUniq), "LedgerFullAccountCode", "SELECT LegAccountUniq FROM LegAccount WHERE FullAccountCode = ?"));
        }

        /// <summary>Renames a code: the table and column were checked against the catalogue by the writeback.</summary>
        static DataTable _CodeUpdaterInsert_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            return cmd.Query(string.Format("UPDATE {0} SET {1} = ? WHERE {1} = ?", Value(args, "TableName"), Value(args, "ColumnName")), Value(args, "NewValue"), Value(args, "OldValue"));
        }

        /// <summary>The organisation and its supplier record.</summary>
        static DataTable _CrdSupplierInsert_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            var organisation = Insert(cmd, "Organisation", Part(args, "Organisation"));
            Insert(cmd, "CrdSupplier", With(Part(args, "CrdSupplier"), "OrganisationUniq", organisation.Rows[0][0]));
            return organisation;
        }

        /// <summary>One entry of a standing journal, made with the journal's first entry.</summary>
        static DataTable _CrdStandJournalInsert_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            var journal = Part(args, "CrdStandJournal");
            var found = cmd.Query("SELECT CAST(CrdStandJournalUniq AS VARCHAR(10)) AS Uniq FROM CrdStandJournal WHERE Code = ?", Value(journal, "Code"));
            var header = found.Rows.Count > 0 ? found : Insert(cmd, "CrdStandJournal", journal);
            Insert(cmd, "CrdStandJournalEntry", With(Part(args, "CrdStandJournalEntry"), "CrdStandJournalUniq", header.Rows[0][0]));
            return header;
        }

        /// <summary>One entry of a dissection, made with the dissection's first entry; it replaces a stored entry of the same company or account.</summary>
        static DataTable _CrdDissectionInsert_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            var dissection = Part(args, "CrdDissection");
            var found = cmd.Query("SELECT CrdDissectionUniq FROM CrdDissection WHERE Code = ?", Value(dissection, "Code"));
            var uniq = found.Rows.Count > 0 ? (string)found.Rows[0][0] : InsertKeyed(cmd, "CrdDissection", dissection);
            cmd.Query("UPDATE CrdDissection SET Description = ? WHERE CrdDissectionUniq = ?", Value(dissection, "Description"), uniq);
            var entry = Resolve(cmd, Resolve(cmd, Part(args, "CrdDissectionEntry"), "CompanyCode", "SELECT LegCompanyUniq FROM LegCompany WHERE FullCompanyCode = ?"),
                "AccountCode", "SELECT LegAccountUniq FROM LegAccount WHERE FullAccountCode = ?");
            cmd.Query("DELETE FROM CrdDissectEntry WHERE CrdDissectionUniq = ? AND (LegCompanyUniq = ? OR LegAccountUniq = ?)", uniq, Value(entry, "LegCompanyUniq"), Value(entry, "LegAccountUniq"));
            InsertKeyed(cmd, "CrdDissectEntry", With(entry, "CrdDissectionUniq", uniq));
            return cmd.Query("SELECT ? AS CrdDissectionUniq", uniq);
        }
    }
}
