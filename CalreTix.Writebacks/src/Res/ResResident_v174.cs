/*
 * Maps a resident row into a top-level record plus three Inner parts for person, accommodation
 * history and AHRCS details, and holds address, billing, location, enteral feeding, extra service,
 * bank and transfer fields directly. Validation checks related fields in pairs through
 * ValidateAllOrNothing and checks that suburb and postcode occur together in the Suburb table.
 * SetEnteralFeeding turns a text value into the nullable EnteralFeeding number through a
 * LookupChecker. The static FK checker resolves a code only when a Person row has a matching
 * ResResident row.
 */
using md.Types;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace CalreTix.Writebacks.Res
{
    public class ResResident_v174 : BasicBase
	{
		[Inner]
		public Person_Resident_v174					Person							{ get; set; }
		[Inner]											
		public ResResidentAccomHist_v174			ResResidentAccomHist			{ get; set; }
		[Inner]											
		public ResResidentAHRCS_v174				ResResidentAHRCS				{ get; set; }
		[From(8), FK("ResReligion", true)] 
		public string							    Religion 						{ get; set; }
		[From(14)] 
		public string								Address1 						{ get; set; }
		[From(15)] 
		public string								Address2 						{ get; set; }
		[From(16)] 
		public string								Address3 						{ get; set; }
		[From(17)] 
		public string								Suburb  						{ get; set; }
		[From(18)] 
		public string								PostCode 						{ get; set; }
		[From(19)] 
		public string								CareRecipientId 				{ get; set; }
		[From(20), FK("ResBillingType", true)] 
		public string							    BillingType 					{ get; set; }
		[From(21)] 
		public Nullable<DateTime>					AdmittedDate 					{ get; set; }
		[From(22)] 
		public string								PensionNumber 					{ get; set; }
		[From(23)] 
		public string								MedicareNumber 					{ get; set; }
		[From(25), FK(typeof(ResLocation), true)] 
		public string							    LocationCode 					{ get; set; }
		[From(27)] 
		public Nullable<DateTime>					PreEntryDate 					{ get; set; }
		[From(43)] 
		public Nullable<DateTime>				    AccommodationChargeStartDate	{ get; set; }
		[From(45), FK(typeof(ResTransType), true)] 
		public string							    AccommodationChargeTransTypeCode{ get; set; }
		[From(46)] 
		public string                               BillingPhoneContact             { get; set; }
		[From(47)]
        public Nullable<DateTime>                   EnteralStartDate                { get; set; }
		[From(48)]
        public Nullable<int>                        EnteralFeeding                  { get; set; }
		[From(49)]
        public Nullable<DateTime>                   ExtraServiceStartDate           { get; set; }
		[From(50), FK("ResExtraServiceRate", true)]
        public string                               ExtraServiceCode                { get; set; }
		[From(54)] 
		public string								BankAccountName 				{ get; set; }
		[From(55)] 
		public string								BankAccountNumber 				{ get; set; }
		[From(56), FK(typeof(PayBank), true)] 
		public string							    BSB 						    { get; set; }
		[From(57), DbEnum]
        public Nullable<int>                        TransFromChange 				{ get; set; }
		[From(58), DbEnum]
        public Nullable<int>                        TransToChange 				    { get; set; }
		[From(59), DbEnum]
        public Nullable<int>                        TransFromBank 					{ get; set; }
		[From(60), DbEnum]
        public Nullable<int>                        TransToBank 					{ get; set; }
		[From(61), DbEnum]
        public Nullable<int>                        TransToCash 					{ get; set; }
		[From(62), DbEnum]
        public Nullable<int>                        TransBetweenAccoms 				{ get; set; }

		protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
		{
			// Each call hands ValidateAllOrNothing two property expressions to check as one unit:
			// a start date together with the value it belongs to.
			this.ValidateAllOrNothing(conn,	() => EnteralStartDate,		() => EnteralFeeding);
			this.ValidateAllOrNothing(conn,	() => ExtraServiceStartDate,	() => ExtraServiceCode);
			ValidateSuburbPostCode(conn);
		}

		private void ValidateSuburbPostCode(Connection conn)
		{
			// Both values must sit on the same Suburb row, so a real suburb given with another
			// suburb's postcode counts 0; PostCode is added before Suburb to match the positional
			// ? marks.
			int suburbPostCodeCount = conn.FetchCount($"SELECT COUNT(*) FROM Suburb WHERE PostCode = ? AND Suburb = ?", cm => cm.AddParam("@PostCode", PostCode).AddParam("@Suburb", Suburb)); 
			// A count of zero puts the error on Suburb, even when the postcode is the wrong half.
			if (suburbPostCodeCount <= 0)
				Writebacks.AddError(conn, this, () => Suburb, $"Suburb '{Suburb}' and PostCode '{PostCode}' is not valid.");
		}

		public void SetEnteralFeeding(string value, Connection conn)
		{
			// The LookupChecker is built fresh on each call, and its Check result is stored
			// directly, replacing any earlier EnteralFeeding value.
			EnteralFeeding = new LookupChecker(this, conn, "EnteralOxygen", "ResResidentAHEntOxy", false, false).Check(value, () => EnteralFeeding, false);
		} 

		/// <summary>
		/// The join limits matches to people who are also residents, so a PersonId that exists only
		/// in Person is reported as an Unknown Resident.
		/// </summary>
		public static DataChecker FK { get { return new DataChecker("Person p INNER JOIN ResResident r ON p.PersonUniq = r.PersonUniq", "p.PersonId", "Unknown Resident '<value>'", ""); } }
	}
}
