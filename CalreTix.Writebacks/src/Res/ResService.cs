/*
 * Describes a residential care service keyed by RacsNumber. Its three Set methods turn raw text
 * into a bool, an int? and a classification code through CreateConversion mappings.
 */
using System;
using System.Text;

using md.Types;
using md.Library;


namespace CalreTix.Writebacks.Res
{
    public class ResService : BasicBase
    {
        [From(0), Uniq]
        public string RacsNumber { get; set; }

        [From(1), FK("RacsClassificationType", true)]
        public string RacsClassification { get; set; }

        [From(2)]
        public bool CertificationStatus { get; set; }

        [From(3)]
        public DateTime? CertificationDate { get; set; }

        [From(4)]
        public string Name { get; set; }

        [From(5)]
        public string EdiMinorCustomerId { get; set; }

        [From(6)]
        public string PkiStoreLocation { get; set; }

        [From(7)]
        public string PkiStorePassword { get; set; }

        [From(8)]
        public DateTime? OlcCommenceDate { get; set; }

        [From(9)]
        public int? ComplianceStatus { get; set; }

        [From(10)]
        public DateTime? ComplianceDate { get; set; }

        public void SetCertificationStatus(string value, Connection conn)
        {
            // Pairs true with 'Yes' and 'Y' and false with 'No' and 'N', and gives false to Null.
            this.CreateConversion(conn, () => CertificationStatus).Null(false).Add(true, "Yes", "Y").Add(false, "No", "N").Convert(this, value, true, true);
        }

        public void SetComplianceStatus(string value, Connection conn)
        {
            // Uses the same mapping as certification but stores the int? values 1 and 0, so 'Y'
            // stores 1 and 'No' stores 0.
            this.CreateConversion(conn, () => ComplianceStatus).Null(0).Add(1, "Yes", "Y").Add(0, "No", "N").Convert(this, value, true, true);
        }

        public void SetRacsClassification(string value, Connection conn)
        {
            // Maps each description to its one-letter code, for example 'Government' to 'S' and
            // 'Hostel' to 'H'; the property also carries the RacsClassificationType FK.
            this.CreateConversion(conn, () => RacsClassification).Null(null).
                Add("C", "Charitable & Religious").
                Add("E", "Private Enterprise").
                Add("S", "Government").
                Add("H", "Hostel").
                Add("N", "New RACS").
                Add("X", "Adjusted Fee").Convert(this, value, true, true);
        }

        public static DataChecker FK
        {
            get
            {
                return new DataChecker<ResService>("Unknown <fname> '<value>'");
            }
        }
    }
}
