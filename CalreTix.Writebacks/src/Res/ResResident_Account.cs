/*
 * Maps a resident's bank account name, number, BSB and transfer options from one record, where
 * PersonId must refer to an existing ResResident. The Obsolete attribute makes the compiler warn
 * wherever this type is used.
 */
using System;
using md.Types;
using md.Types.Writeback;
using md.Library;

namespace CalreTix.Writebacks.Res
{
	[Obsolete("Use Resident Writeback")]
	public class ResResident_Account : BasicBase
	{
		[From(0)]
		[Uniq] 
		[FK(typeof(ResResident), false)] 
		public string PersonId { get; set; }
		
		[From(1)]
		public string BankAccountName { get; set; }
		
		[From(2)]
		public string BankAccountNumber { get; set; }
		
		[From(3)]
		[FK(typeof(PayBank), true)]
		public string BSB { get; set; }

		[From(4)]
		[DbEnum]
		public int? TransFromChange { get; set; }
		
		[From(5)]
		[DbEnum]
		public int? TransToChange { get; set; }
		
		[From(6)]
		[DbEnum]
		public int? TransFromBank { get; set; }
		
		[From(7)]
		[DbEnum]
		public int? TransToBank { get; set; }
		
		[From(8)]
		[DbEnum]
		public int? TransToCash { get; set; }
		
		[From(9)]
		[DbEnum]
		public int? TransBetweenAccoms { get; set; }

		/// <summary>
		/// Passes value to the one-argument SetBSB overload and stores its result; conn is not
		/// used.
		/// </summary>
		public void SetBSB(string value, Connection conn)
		{
			BSB = SetBSB(value);
		}
	}
}
