/*
 * Records a link from a workfile group to a source record by calling the stored procedure named
 * for this type. The returned key is kept in LegIntegrationLinkUniq. Only EffectiveDate comes from
 * a source column; Insert sets the other values itself just before the call.
 */
using System;
using md.Types;
using md.Types.Writeback;
using md.Library;


namespace CalreTix.Writebacks.Leg.LegWorkfile
{
    public class LegIntegrationLink : BasicBase
    {
        public string LegIntegrationLinkUniq { get; set; }

        public string LegWorkfileGroupUniq { get; set; }

        public string SourceRecordUniq { get; set; }

        public int ProgramId { get; set; }

        public string ProgramName { get; set; }

        public int ProcessId { get; set; }

        [From(8)]
        public System.DateTime EffectiveDate { get; set; }

        public void Insert(Connection conn, string legWorkfileGroupUniq, string sourceRecordUniq)
        {
            LegWorkfileGroupUniq = legWorkfileGroupUniq;
            SourceRecordUniq = sourceRecordUniq;
            // These fixed program and process values overwrite anything assigned earlier, so
            // callers cannot choose them.
            ProgramId = 18;
            ProgramName = "TaxCare";
            ProcessId = 1;
            var result = conn.ExecuteScalarProc(Extensions.GetStandardProcName<LegIntegrationLink>(this),
                cmd => cmd.AddParam("@legworkfilegroupuniq", LegWorkfileGroupUniq)
                          .AddParam("@sourcerecorduniq", SourceRecordUniq)
                          .AddParam("@programid", ProgramId)
                          .AddParam("@programname", ProgramName)
                          .AddParam("@processid", ProcessId)
                          .AddParam("@effectivedate", EffectiveDate));
            // The procedure's scalar result becomes this link's key, converted to a string.
            LegIntegrationLinkUniq = Convert.ToString(result);
        }
    }
}
