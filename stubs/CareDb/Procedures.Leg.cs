// Stand-in for the care database server: leg procedures.
using System.Data;
using System.Linq;

namespace CareDb
{
    static partial class Procedures
    {
        /// <summary>
        /// Creates the account (company code + account code) in the company and, level by level, in every company
        /// under it that does not have it yet; gives back how many were created.
        /// </summary>
        static DataTable _LegAccountRecursiveCreate_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            int created = 0;
            foreach (DataRow company in cmd.Query("SELECT LegCompanyUniq, FullCompanyCode, CompanyLevel FROM LegCompany WHERE FullCompanyCode = ?", args[1].Value).Rows)
            {
                var fullAccountCode = (string)company["FullCompanyCode"] + args[0].Value;
                if (cmd.Query("SELECT 1 FROM LegAccount WHERE FullAccountCode = ?", fullAccountCode).Rows.Count == 0)
                {
                    cmd.Query(@"INSERT INTO LegAccount (FullAccountCode, LegCompanyUniq, LegAccountCodeUniq, AccountType, BankAccountType)
                                SELECT ?, ?, LegAccountCodeUniq, AccountType, BankAccountType FROM LegAccountCode WHERE AccountCode = ?",
                        fullAccountCode, company["LegCompanyUniq"].ToString(), args[0].Value);
                    created += (int)cmd.Query("SELECT changes()").Rows[0][0];
                }
                var children = cmd.Query("SELECT FullCompanyCode FROM LegCompany WHERE CompanyLevel = ? AND FullCompanyCode LIKE ?",
                    (int)company["CompanyLevel"] + 1, ((string)company["FullCompanyCode"]).Replace("*", "") + "%");
                foreach (DataRow child in children.Rows)
                    created += (int)_LegAccountRecursiveCreate_WB(cmd, new IDataParameter[] { args[0], new CareDbParameter { Value = child[0] },
                        new CareDbParameter { Value = (int)args[2].Value + 1 } }).Rows[0][0];
            }
            return cmd.Query("SELECT ? AS Created", created);
        }

        /// <summary>Links the account code to the codes it totals into and closes into at year end.</summary>
        static DataTable _LegAccountCodeUpdate_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            return cmd.Query(@"UPDATE LegAccountCode SET LegAccountCodeUniqLinkTo = (SELECT LegAccountCodeUniq FROM LegAccountCode WHERE AccountCode = ?),
                                   LegAccountCodeUniqYearEnd = (SELECT LegAccountCodeUniq FROM LegAccountCode WHERE AccountCode = ?)
                               WHERE AccountCode = ?", args[1].Value, args[2].Value, args[0].Value);
        }

        /// <summary>The ledger's settings are one row (added when there is none): the account code size, its dot and the company structure update it.</summary>
        static DataTable _LegInfoInsert_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            var row = Row(args);
            row["LegInfoUniq"] = cmd.Query("SELECT MIN(LegInfoUniq) FROM LegInfo").Rows[0][0];
            return cmd.Query("SELECT ? AS Uniq", Save(cmd, "LegInfo", row, "LegInfoUniq"));
        }

        static DataTable _LegCompany_v2Insert_WB(CareDbCommand cmd, IDataParameter[] args) => Company(cmd, args);
        static DataTable _LegCompany_v3Insert_WB(CareDbCommand cmd, IDataParameter[] args) => Company(cmd, args);
        static DataTable _LegCompany_v4Insert_WB(CareDbCommand cmd, IDataParameter[] args) => Company(cmd, args);

        /// <summary>
        /// The later company layouts update the company of the full code (or add it); the ABN, GST category and GST
        /// accounts they name go in as the keys of those rows.
        /// </summary>
        static DataTable Company(CareDbCommand cmd, IDataParameter[] args)
        {
            args = Resolve(cmd, args, "Abn", "SELECT TaxABNDetailsUniq FROM TaxABNDetails WHERE Abn = ?");
            args = Resolve(cmd, args, "GSTCategory", "SELECT TaxGSTCategoryUniq FROM TaxGSTCategory WHERE Code = ?");
            args = Resolve(cmd, args, "GSTAcquisitions", "SELECT LegAccountUniq AS LegAccountUniqGSTAcq FROM LegAccount WHERE FullAccountCode = ?");
            args = Resolve(cmd, args, "GSTSoldSupplies", "SELECT LegAccountUniq AS LegAccountUniqGSTSS FROM LegAccount WHERE FullAccountCode = ?");
            return cmd.Query("SELECT ? AS Uniq", Save(cmd, "LegCompany", Row(args), "FullCompanyCode"));
        }

        /// <summary>The longer ABN layout fills the same table; its GST accounts go in as their keys.</summary>
        static DataTable _TaxABNDetails_v2Insert_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            args = Resolve(cmd, args, "AccountGSTAcq", "SELECT LegAccountUniq AS LegAccountUniqGSTAcq FROM LegAccount WHERE FullAccountCode = ?");
            return Insert(cmd, "TaxABNDetails", Resolve(cmd, args, "AccountGSTSS", "SELECT LegAccountUniq AS LegAccountUniqGSTSS FROM LegAccount WHERE FullAccountCode = ?"));
        }

        static DataTable _LegAccountDimension_v2Insert_WB(CareDbCommand cmd, IDataParameter[] args) => Insert(cmd, "LegAccountDimension", args);

        /// <summary>The data code goes in under the id of the dimension whose code it names.</summary>
        static DataTable _LegAccountDimensionDataInsert_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            var dimension = cmd.Query("SELECT Id FROM LegAccountDimension WHERE Code = ?", args[0].Value);
            args[0] = new CareDbParameter { ParameterName = "LegAccountDimensionId", Value = dimension.Rows.Count > 0 ? dimension.Rows[0][0] : null };
            return Insert(cmd, "LegAccountDimensionData", args);
        }

        static DataTable _LegAccountDimensionData_v2Insert_WB(CareDbCommand cmd, IDataParameter[] args) => _LegAccountDimensionDataInsert_WB(cmd, args);

        static DataTable _LegAccountDimensionDataDef_v2Insert_WB(CareDbCommand cmd, IDataParameter[] args) => Insert(cmd, "LegAccountDimensionDataDef", args);
        static DataTable _LegAccountDimensionDataDef_v3Insert_WB(CareDbCommand cmd, IDataParameter[] args) => Insert(cmd, "LegAccountDimensionDataDef", args);

        static DataTable _LegAccountOpeningBal_v2Insert_WB(CareDbCommand cmd, IDataParameter[] args) => Insert(cmd, "LegAccountOpeningBal", args);

        // The workfile layouts' own procedures write the one set of workfile, group and entry tables.
        static DataTable _LegWorkfileGSTNewInsert_WB(CareDbCommand cmd, IDataParameter[] args) => Insert(cmd, "LegWorkfile", args);
        static DataTable _LegWorkfileGST_v3Insert_WB(CareDbCommand cmd, IDataParameter[] args) => Insert(cmd, "LegWorkfile", args);
        static DataTable _LegWorkfileGroupSimpleInsert_WB(CareDbCommand cmd, IDataParameter[] args) => Insert(cmd, "LegWorkfileGroup", args);
        static DataTable _LegWorkfileGroupGSTNewInsert_WB(CareDbCommand cmd, IDataParameter[] args) => Insert(cmd, "LegWorkfileGroup", args);
        static DataTable _LegWorkfileGST_v3GroupInsert_WB(CareDbCommand cmd, IDataParameter[] args) => Insert(cmd, "LegWorkfileGroup", args);
        static DataTable _LegWorkfileEntrySimpleInsert_WB(CareDbCommand cmd, IDataParameter[] args) => Insert(cmd, "LegWorkfileEntry", args);
        static DataTable _LegWorkfileEntryGSTNewInsert_WB(CareDbCommand cmd, IDataParameter[] args) => Insert(cmd, "LegWorkfileEntry", args);
        static DataTable _LegWorkfileGST_v3EntryInsert_WB(CareDbCommand cmd, IDataParameter[] args) => Insert(cmd, "LegWorkfileEntry", args);
    }
}
