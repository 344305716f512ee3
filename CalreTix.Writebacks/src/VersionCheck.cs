/*
 * Compares the database version with the range in a row type's VersionAttribute. It returns null
 * when the type passes or has no usable attribute, and an error message otherwise.
 */
using System;
using System.Linq;
using CalreTix.Writebacks.Base.Attributes;
using md.Types;
using static CalreTix.Common.Is;

namespace CalreTix.Writebacks {
    public static class VersionCheck {
        public static string CheckVersion(Connection conn, Type rowType) {
            var attrs = rowType.GetCustomAttributes(false);
            if (attrs == null || attrs.Count() == 0) return null;
            var verAttrs = attrs.OfType<VersionAttribute>().ToList();
            // Exactly one VersionAttribute is required; with none or several, the check is
            // skipped.
            if (!(verAttrs != null && verAttrs.Count() != 0 && verAttrs.Count() < 2)) return null;
            var verAttr = verAttrs.FirstOrDefault();
            if (verAttr == null) return null;

            // Ascending order means the lowest stored version is the one read.
            var data = conn.ExecuteReader(
@"SELECT TOP 1 Version FROM Version ORDER BY Version"
            );
            
            if (data.Length >= 1 && data[0].Length >= 1) {
                var strVer = data[0][0] as string;
                if (string.IsNullOrEmpty(strVer)) return null;
                double ver;
                if (!double.TryParse(strVer, out ver)) return null;
                // A Max below Min means no upper bound: with Min 5 and Max 0, version 4 fails and
                // version 6 passes.
                if (Item(ver).Between(verAttr.Min, verAttr.Max < verAttr.Min? double.MaxValue: verAttr.Max)) return null;
                return string.Format("This writeback can only be used on databases greater than version {0}{1}. Your database version is {2}.", verAttr.Min, verAttr.Max != 0? $" and less than version {verAttr.Max}" : "", ver);

            }
            return null;

        }
    }
}
