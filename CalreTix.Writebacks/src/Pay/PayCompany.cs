/*
 * Holds a company code, description and ABN, and validates the ABN when the row is validated.
 * Incoming text has its hyphens stripped, anything other than digits is rejected, and an 11-digit
 * value must pass the weighted modulus-89 checksum. An empty ABN passes with no error.
 */
using CalreTix.Writebacks.Pay;
using System;
using System.Linq;
using System.Collections.Generic;

namespace CalreTix.Writebacks.Pay
{
    public class PayCompany : BasicBase
    {
        [From(0), Uniq]
        public string Code { get; set; }
        [From(1)]
        public string Description { get; set; }
        [From(2)]
        public string ABN { get; set; }

        public void SetABN(string value, Connection conn)
        {
            // Hyphens are removed on the way in, so "12-345" is stored as "12345"; an empty cell
            // becomes "", which the ABN check lets through.
            ABN = (value + "").Replace("-", "");
        }

        protected override void OnValidate(Connection conn, Dictionary<System.Reflection.PropertyInfo, DataChecker> dataCheckerCache)
        {
            ValidateABN(conn);
        }

        private void ValidateABN(Connection conn)
        {
            // Hyphens are stripped again because the public ABN setter can bypass SetABN.
            string value = ABN.Replace("-", "");
            // Char.IsDigit also accepts non-ASCII decimal digits; those pass here but fail
            // byte.TryParse later, giving the "could not be validated" error.
            if (value.Any(x => !Char.IsDigit(x)))
            {
                Writebacks.AddError(conn, this, () => ABN, "Only digits and '-' are allowed.");
                return;
            }

            AustralianBusinessNumber(conn, value);
        }

        private void AustralianBusinessNumber(Connection conn, string abn)
        {
            //to release up to v5.3.2 of CaseSys any custom tool written to insert/update into Pay Company table in client databases will continue to work
            if (string.IsNullOrEmpty(abn)) return;

            // A wrong length is reported inside ConvertToByteArray and then again here as "could
            // not be validated", since both paths return null.
            byte[] bytes = ConvertToByteArray(conn, abn, 11);
            if (bytes == null)
            {
                Writebacks.AddError(conn, this, () => ABN, string.Format("'{0}' could not be validated.", ABN));
                return;
            }
            // Subtract 1 from the first digit, weight the digits 10,1,3,5,...,19, and require the
            // sum to divide by 89. For 12345678901 the sum is 0+2+9+20+35+54+77+104+135+0+19 =
            // 455, and 455 % 89 = 10, so it is rejected. A leading 0 wraps this byte to 255.
            bytes[0]--;
            int result = (
                (bytes[0] * 10) +
                (bytes[1]) +
                (bytes[2] * 3) +
                (bytes[3] * 5) +
                (bytes[4] * 7) +
                (bytes[5] * 9) +
                (bytes[6] * 11) +
                (bytes[7] * 13) +
                (bytes[8] * 15) +
                (bytes[9] * 17) +
                (bytes[10] * 19));

            if (result % 89 != 0)
                Writebacks.AddError(conn, this, () => ABN, string.Format("'{0}' is not a valid ABN", ABN));
        }

        private byte[] ConvertToByteArray(Connection conn, string value, int length)
        {
            byte[] result = new byte[length];
            if (value.Length != result.Length)
            {
                Writebacks.AddError(conn, this, () => ABN, string.Format("'{0}' is not of the required length ({1}, not including '-').", ABN, length));
                return null;
            }

            for (byte i = 0; i < result.Length; i++)
                if (!byte.TryParse(value[i].ToString(), out result[i]))
                    return null;
			
			return result;
        }
    }
}
