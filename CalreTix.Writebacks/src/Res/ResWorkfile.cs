/*
 * Imports a workfile: a header built from the first source record plus one entry per record. The
 * RowCount field, when positive, limits how many records become entries. Each entry keeps its raw
 * source record so validation can tell a missing Amount from a zero. Validation checks the header
 * Code is new, then validates every entry with the shared checker cache. Insert writes the header
 * through a stored procedure, passing the sum of entry amounts, and then saves the entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using md.Library;
using md.Types;
using md.Types.Writeback;
using System.Reflection;

namespace CalreTix.Writebacks.Res
{
	public class ResWorkfile : BusinessObjectBase
	{
		[From(8)]
		[Uniq]
		public string Code { get; set; }
		
		[From(9)]
		public string Description { get; set; }
		
		[From(10)]
		public int RowCount { get; set; }

		public Table<ResWorkfileEntry> Entries { get; set; }

		public static ResWorkfile Create(List<DataRecordItem> source, Connection conn)
		{
			// The header fields are read from the first record only, at record index 0.
			var ret = new Row<ResWorkfile>(source[0], conn, 0).Object;

			// For example, with 5 records, a RowCount of 3 takes the first 3, while a RowCount of
			// 0 takes all 5.
			int takeRecords = ret.RowCount > 0 ? ret.RowCount : source.Count;

			ret.Entries = new Table<ResWorkfileEntry>(conn, source.Take(takeRecords).ToList());

			// Each entry gets its own raw record, looked up by its RecordIndex; ValidateAmount
			// depends on this link.
			ret.Entries.Rows.ForEach(x => x.Object.WritebackSourceData = source[x.Object.RecordIndex]);

			return ret;
		}

		public override int Insert(Connection conn)
		{
			conn.ExecuteScalarProc("_ResWorkfileInsert_WB",
				cmd => cmd
					.AddParam("Code", Code)
					.AddParam("Description", Description)
					.AddParam("TotalAmount", Entries.Rows.Sum(x => x.Object.Amount))
				);

			// Entries are saved only after the header procedure call; the return value is the
			// number of entries.
			Entries.Save(conn, false);

			return Entries.Rows.Length;
		}
	
		protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
		{
			ValidateCode(conn);

			// All entries reuse the dataCheckerCache passed in by the caller.
			Entries.Rows.ForEach(x => x.Object.Validate(conn, dataCheckerCache));
		}

		private void ValidateCode(Connection conn)
		{
			new DataChecker<ResWorkfile>("Workfile Code '<value>' already exists.")
				.CheckDoesNotExist(conn, this, () => Code);
		}
	}


	public class ResWorkfileEntry : BasicBase
	{
		[From(8)]
		public string ResWorkfileCode { get; set; }

		[From(1)]
		[FK(typeof(ResAccommodation), true)]
		public string ResAccommodationCode { get; set; }

		/// <summary>
		/// Not read from a source field; the RecordIndex setter below fills it in.
		/// </summary>
		[From(-1)]
		public int SequenceNum { get; set; }

		[From(3)]
		public DateTime EffectDate { get; set; }

		[From(2)]
		[FK(typeof(ResTransType), false)]
		public string ResTranTypeCode { get; set; }

		[From(5)]
		public string Reference { get; set; }

		[From(0)]
		[FK("Person", false)]
		public string PersonId { get; set; }

		[From(4)]
		public decimal Amount { get; set; }

		[From(6)]
		public string Notes { get; set; }

		[From(7)]
		public string AccountType { get; set; }

		
		/// <summary>
		/// Keeps two decimal places using the default to-even rounding, so 12.345 becomes 12.34 and
		/// 12.355 becomes 12.36.
		/// </summary>
		public void SetAmount(decimal amount, Connection conn)
		{
			Amount = decimal.Round(amount, 2);
		}

		public DataRecordItem WritebackSourceData { get; set; }

		public override int RecordIndex
		{
			get
			{
				return base.RecordIndex;
			}
			set
			{
				base.RecordIndex = value;
				// Keeps SequenceNum equal to the record's position each time the index is
				// assigned.
				SequenceNum = value;
			}
		}

		protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
		{
			ValidateAmount(conn);
		}

		private void ValidateAmount(Connection conn)
		{
			// Reads the raw field at Amount's From index, because the non-nullable decimal
			// property would show a missing value as 0.
			var value = WritebackSourceData.fields[this.GetIndex(() => Amount)].value;

			if (value == null)
			{
				Writebacks.AddError(conn, this, () => Amount, "Amount is required.");
			}
		}
	}
	
	
}
