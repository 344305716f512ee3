// Stand-in for the care database server: res procedures.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace CareDb
{
    static partial class Procedures
    {
        static DataTable _ResResidentInsert_WB(CareDbCommand cmd, IDataParameter[] args) => Resident(cmd, args);
        static DataTable _ResResident_BasicInsert_WB(CareDbCommand cmd, IDataParameter[] args) => Resident(cmd, args);
        static DataTable _ResResident_v4Insert_WB(CareDbCommand cmd, IDataParameter[] args) => Resident(cmd, args);
        static DataTable _ResResident_v5Insert_WB(CareDbCommand cmd, IDataParameter[] args) => Resident(cmd, args);
        static DataTable _ResResident_v6Insert_WB(CareDbCommand cmd, IDataParameter[] args) => Resident(cmd, args);
        static DataTable _ResResident_v162Insert_WB(CareDbCommand cmd, IDataParameter[] args) => Resident(cmd, args);
        static DataTable _ResResident_v174Insert_WB(CareDbCommand cmd, IDataParameter[] args) => Resident(cmd, args);

        /// <summary>The later layouts of an accommodation and a location fill the same tables.</summary>
        static DataTable _ResAccommodation_v2Insert_WB(CareDbCommand cmd, IDataParameter[] args) => Insert(cmd, "ResAccommodation", args);
        static DataTable _ResLocation_v2Insert_WB(CareDbCommand cmd, IDataParameter[] args) => Insert(cmd, "ResLocation", args);

        /// <summary>A billing rate, a standing journal and a care class: each added or updated by its code, with one of its
        /// rates (by its effect date, or its amount).</summary>
        static DataTable _ResBillingRateInsert_WB(CareDbCommand cmd, IDataParameter[] args) => WithRate(cmd, args, "ResBillingRate", "ResBillingRateHist", "EffectDate");
        static DataTable _ResStandingJournalInsert_WB(CareDbCommand cmd, IDataParameter[] args) => WithRate(cmd, args, "ResStandingJournal", "ResStandJrnlRates", "Amount");
        static DataTable _ResRCSClassInsert_WB(CareDbCommand cmd, IDataParameter[] args) => WithRate(cmd, args, "ResRCSClass", "ResRCSClassRateHist", "EffectDate");

        static DataTable WithRate(CareDbCommand cmd, IDataParameter[] args, string table, string rates, string rateKey)
        {
            var parts = Parts(args);
            var rate = parts[rates];
            rate[table + "Uniq"] = Save(cmd, table, parts[table], "Code");
            Save(cmd, rates, rate, table + "Uniq", rateKey);
            return cmd.Query("SELECT ? AS Uniq", rate[table + "Uniq"]);
        }

        /// <summary>
        /// The later workfile layouts: each row's workfile (added once by its code; Row Count is no column of it) and its
        /// entry under that code, numbered in row order.
        /// </summary>
        static DataTable _ResWorkfile_v202Insert_WB(CareDbCommand cmd, IDataParameter[] args) => Workfile(cmd, args);
        static DataTable _ResWorkfile_v9830026Insert_WB(CareDbCommand cmd, IDataParameter[] args) => Workfile(cmd, args);

        static DataTable Workfile(CareDbCommand cmd, IDataParameter[] args)
        {
            var parts = Parts(args);
            var workfile = parts["ResWorkfile"];
            var entry = parts["ResWorkfileEntry"];
            workfile.Remove("RowCount");
            entry["ResWorkfileCode"] = workfile["Code"];
            entry["SequenceNum"] = cmd.Query("SELECT COUNT(*) FROM ResWorkfileEntry WHERE ResWorkfileCode = ?", workfile["Code"]).Rows[0][0];
            Save(cmd, "ResWorkfile", workfile, "Code");
            return cmd.Query("SELECT ? AS Uniq", Save(cmd, "ResWorkfileEntry", entry, "ResWorkfileCode", "SequenceNum"));
        }

        /// <summary>An accommodation's settings from the effect date on (by code and date), and its leave, fee, respite and subsidy parts.</summary>
        static DataTable _ResAccommodationHistoryInsert_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            var parts = Parts(args);
            var uniq = Save(cmd, "ResAccommodationHistory", parts["ResAccommodationHistory"], "AccommodationCode", "EffectDate");
            foreach (var part in parts.Where(p => p.Key != "ResAccommodationHistory"))
            {
                part.Value["ResAccommodationHistoryUniq"] = uniq;
                Save(cmd, part.Key, part.Value, "ResAccommodationHistoryUniq");
            }
            return cmd.Query("SELECT ? AS Uniq", uniq);
        }

        /// <summary>A residential type: its code is the ResidentialTypeId that accommodations and locations name.</summary>
        static DataTable _ResResidentialTypeInsert_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            var row = Row(Resolve(cmd, args, "Code", "SELECT ? AS ResidentialTypeId"));
            return cmd.Query("SELECT ? AS Uniq", Save(cmd, "ResResidentialType", row, "ResidentialTypeId"));
        }

        /// <summary>A resident's bank account details, on the ResResident row of the person.</summary>
        static DataTable _ResResident_AccountInsert_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            var row = Row(Resolve(cmd, args, "PersonId", "SELECT PersonUniq FROM Person WHERE PersonId = ?"));
            return cmd.Query("SELECT ? AS Uniq", Save(cmd, "ResResident", row, "PersonUniq"));
        }

        /// <summary>
        /// An accommodation stay named by person and accommodation code, added or updated by the two and its
        /// effect date; its dates come as text, and those that read as dates are stored as dates.
        /// </summary>
        static DataTable _ResResidentAccomHistInsert_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            var stay = Row(Resolve(cmd, Resolve(cmd, args, "PersonCode", "SELECT PersonUniq FROM Person WHERE PersonId = ?"),
                "ResAccommodationCode", "SELECT ResAccommodationUniq FROM ResAccommodation WHERE Code = ?"));
            foreach (var date in cmd.Query("SELECT name FROM pragma_table_info('ResResidentAccomHist') WHERE type = 'DATETIME'").Rows.Cast<DataRow>().Select(r => (string)r[0]))
                if (stay.TryGetValue(date, out var text) && text is string && DateTime.TryParse((string)text, CultureInfo.InvariantCulture, DateTimeStyles.None, out var parsed))
                    stay[date] = parsed;
            return cmd.Query("SELECT ? AS Uniq", Save(cmd, "ResResidentAccomHist", stay, "PersonUniq", "ResAccommodationUniq", "EffectDate"));
        }

        /// <summary>An RCS entry of the stay that person, accommodation and effect date name, added or updated by its start date.</summary>
        static DataTable _ResResidentAHRCSInsert_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            var rcs = Row(args);
            rcs["ResResidentAccomHistUniq"] = Stay(cmd, rcs);
            return cmd.Query("SELECT ? AS Uniq", Save(cmd, "ResResidentAHRCS", rcs, "ResResidentAccomHistUniq", "StartDate"));
        }

        /// <summary>The deposit terms of a stay, on its RCS entry; the deposit's dates go on the stay itself.</summary>
        static DataTable _ResResidentAHRCS_BasicInsert_WB(CareDbCommand cmd, IDataParameter[] args)
        {
            var parts = Parts(args);
            var rcs = parts["ResResidentAHRCS"];
            var stay = parts["ResResidentAccomHist"];
            stay["ResResidentAccomHistUniq"] = rcs["ResResidentAccomHistUniq"] = Stay(cmd, rcs);
            if (stay["ResResidentAccomHistUniq"] != null)
                Save(cmd, "ResResidentAccomHist", stay, "ResResidentAccomHistUniq");
            return cmd.Query("SELECT ? AS Uniq", Save(cmd, "ResResidentAHRCS", rcs, "ResResidentAccomHistUniq"));
        }

        /// <summary>The ACFI subsidy settings in force on the date: the last ones that took effect on or before it.</summary>
        static DataTable _ResACFISubsidySettingsAsOfDate(CareDbCommand cmd, IDataParameter[] args)
        {
            return cmd.Query("SELECT * FROM ResACFISubsidySettings WHERE EffectDate <= ? ORDER BY EffectDate DESC LIMIT 1", args[0].Value);
        }

        /// <summary>
        /// A resident: its Person (updated by PersonId, or added), its ResResident row and, when it names an
        /// accommodation, its stay there from the admitted date with the stay's RCS entry.
        /// </summary>
        static DataTable Resident(CareDbCommand cmd, IDataParameter[] args)
        {
            var parts = Parts(args);
            var person = parts["Person"];
            person.Remove("Overwrite");
            var resident = parts["ResResident"];
            resident["PersonUniq"] = Save(cmd, "Person", person, "PersonId");
            Save(cmd, "ResResident", resident, "PersonUniq");
            Dictionary<string, object> stay, rcs;
            if (parts.TryGetValue("ResResidentAccomHist", out stay) && stay["AccomCode"] is string)
            {
                stay["PersonUniq"] = resident["PersonUniq"];
                stay["ResAccommodationUniq"] = cmd.Query("SELECT CAST(ResAccommodationUniq AS VARCHAR(10)) FROM ResAccommodation WHERE Code = ?", stay["AccomCode"]).Rows[0][0];
                stay["EffectDate"] = resident["AdmittedDate"];
                var stayUniq = Save(cmd, "ResResidentAccomHist", stay, "PersonUniq", "ResAccommodationUniq", "EffectDate");
                if (parts.TryGetValue("ResResidentAHRCS", out rcs))
                {
                    rcs["ResResidentAccomHistUniq"] = stayUniq;
                    Save(cmd, "ResResidentAHRCS", rcs, "ResResidentAccomHistUniq");
                }
            }
            return cmd.Query("SELECT ? AS Uniq", resident["PersonUniq"]);
        }

        /// <summary>
        /// Parameters named @Part_Column, by the table of their part: the part's name up to its first '_'
        /// (Person_Resident_v6 is Person, ResResidentAccomHist_All is ResResidentAccomHist).
        /// </summary>
        static Dictionary<string, Dictionary<string, object>> Parts(IDataParameter[] args)
        {
            return args.GroupBy(p => p.ParameterName.TrimStart('@').Split('_')[0], StringComparer.OrdinalIgnoreCase)
                .ToDictionary(g => g.Key, g => g.ToDictionary(p => p.ParameterName.Substring(p.ParameterName.LastIndexOf('_') + 1), p => p.Value), StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>Parameters named @Column, by column.</summary>
        static Dictionary<string, object> Row(IDataParameter[] args)
        {
            return args.ToDictionary(p => p.ParameterName.TrimStart('@'), p => p.Value, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>The key that the query finds for the values, or null when it finds none.</summary>
        static object Key(CareDbCommand cmd, string sql, params object[] values)
        {
            var found = cmd.Query(sql, values);
            return found.Rows.Count > 0 ? Convert.ToString(found.Rows[0][0]) : null;
        }

        /// <summary>
        /// The stay that the row names by PersonCode, ResAccommodationCode and EffectDate (taken off the row),
        /// or null when there is none.
        /// </summary>
        static object Stay(CareDbCommand cmd, Dictionary<string, object> row)
        {
            var stay = Key(cmd, @"SELECT ResResidentAccomHistUniq FROM ResResidentAccomHist WHERE PersonUniq = (SELECT PersonUniq FROM Person WHERE PersonId = ?)
                AND ResAccommodationUniq = (SELECT ResAccommodationUniq FROM ResAccommodation WHERE Code = ?) AND EffectDate = ?", row["PersonCode"], row["ResAccommodationCode"], row["EffectDate"]);
            row.Remove("PersonCode");
            row.Remove("ResAccommodationCode");
            row.Remove("EffectDate");
            return stay;
        }

        /// <summary>Updates the row of the table that has the key columns' values, or adds it; gives back its Uniq.</summary>
        static string Save(CareDbCommand cmd, string table, Dictionary<string, object> row, params string[] keys)
        {
            var found = cmd.Query(string.Format("SELECT {0}Uniq FROM {0} WHERE {1}", table, string.Join(" AND ", keys.Select(k => k + " = ?"))),
                keys.Select(k => row[k]).ToArray());
            if (found.Rows.Count > 0)
            {
                cmd.Query(string.Format("UPDATE {0} SET {1} WHERE {0}Uniq = ?", table, string.Join(", ", row.Keys.Select(k => k + " = ?"))),
                    row.Values.Concat(new[] { found.Rows[0][0] }).ToArray());
                return Convert.ToString(found.Rows[0][0]);
            }
            cmd.Query(string.Format("INSERT INTO {0} ({1}) VALUES ({2})", table, string.Join(", ", row.Keys), string.Join(", ", row.Keys.Select(k => "?"))),
                row.Values.ToArray());
            return Convert.ToString(cmd.Query("SELECT last_insert_rowid()").Rows[0][0]);
        }
    }
}
