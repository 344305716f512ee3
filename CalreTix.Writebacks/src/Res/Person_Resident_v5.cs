/*
 * Maps one source record onto the person part of a resident. Each property is filled from the
 * column index in its From attribute, PersonId is marked Uniq, and two values are checked against
 * lookup tables named in FK. Gender and Overwrite are set through setter methods. Validation runs
 * the base checks first, then a duplicate check on PersonId that depends on the Overwrite value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using md.Library;
using md.Types;
using md.Types.Writeback;
using System.Reflection;

namespace CalreTix.Writebacks.Res
{
	public class Person_Resident_v5 : BasicBase
	{
		/// <summary>
		/// Overwrite comes from column 65, away from the other person columns; the duplicate check
		/// below compares it with "N".
		/// </summary>
		[From (65)]
		public string Overwrite { get; set; }
		
		[From (0)]
		[Uniq]
		public string PersonId { get; set; }

		[From (1)]
		public string FirstName { get; set; }

		[From (2)]
		public string MiddleName { get; set; }

		[From (3)]
		public string Surname { get; set; }

		[From (4)]
		public string Gender { get; set; }

		[From (5)]
		public string Title { get; set; }

		[From (6)]
		public DateTime? DoB { get; set; }

		[From (7)]
		[FK("MaritalType")]
		public string MaritalType { get; set; }

		[From (9)]
		public string HomePhone { get; set; }

		[From (10)]
		public string WorkPhone { get; set; }

		[From (11)]
		public string MobilePhone { get; set; }

		[From (12)]
		public string Email { get; set; }

		[From (13)]
		[FK("AddressType")]
		public string BillingAddressType { get; set; }

		public void SetGender (string value, Connection conn)
		{
			this.Gender = base.SetGenderBase (value, conn);
		}

		public void SetOverwrite (string value, Connection conn)
		{
			// Registers two conversions, one for Yes and Y and one for No and N.
			// ValidatePersonIdOverwrite acts only when the stored value equals "N".
			this.CreateConversion<string> (conn, () => this.Overwrite)
				.Add ("Y", "Yes", "Y").Add ("N", "No", "N")
				.Convert (this, value, true, true);
		}

		protected override void OnValidate (Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
		{
			base.OnValidate (conn, dataCheckerCache);
			ValidatePersonIdOverwrite (conn);
		}

		private void ValidatePersonIdOverwrite (Connection conn)
		{
			// Only "N" triggers the check; a null, "Y" or any other value lets an existing
			// PersonId through without error.
			if (Overwrite == "N")
			{
				int count = conn.FetchCount (
					"SELECT COUNT(*) FROM Person WHERE PersonId = ?",
					(IDbCommand cmd) => cmd.AddParam ("PersonId", this.PersonId));

				// One matching Person row is enough to raise the error, and the error is attached
				// to Overwrite rather than PersonId.
				if (count >= 1)
				{
					Writebacks.AddError (conn, this, () => this.Overwrite, string.Format ("Person Id '{0}' already exists. Set Overwrite to Yes to overwrite existing data.", PersonId));
				}
			}
		}
	}
}
