/*
 * Maps one wide resident row onto four classes. ResResident_v4 holds address, billing, location,
 * enteral, extra service, bank and transfer fields, and its Inner properties hold the person
 * details, the accommodation history and the AHRCS charge and deposit settings. Each class
 * validates its own values: the outer one checks paired fields and the suburb and postcode
 * combination, and Person_Resident_v4 refuses an existing PersonId when Overwrite is N. Set
 * methods adjust raw input before it is stored: gender and overwrite values are converted, enteral
 * feeding goes through a lookup, and empty assessed assets become zero.
 */
using md.Types;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace CalreTix.Writebacks.Res
{
    public class ResResident_v4 : BasicBase
	{
		/// <summary>
		/// Across the four classes, each From position from 0 to 106 is used by exactly one
		/// property, so a new column needs a free number and must be placed on the class that
		/// should own it.
		/// </summary>
		[Inner]
		public Person_Resident_v4					Person							{ get; set; }
		[Inner]											
		public ResResidentAccomHist_v4				ResResidentAccomHist			{ get; set; }
		[Inner]											
		public ResResidentAHRCS_v4					ResResidentAHRCS				{ get; set; }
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
			// Each call checks a start date together with the value it belongs to, either the
			// enteral feeding value or the extra service code.
			this.ValidateAllOrNothing(conn,	() => EnteralStartDate,		() => EnteralFeeding);
			this.ValidateAllOrNothing(conn,	() => ExtraServiceStartDate,	() => ExtraServiceCode);
			ValidateSuburbPostCode(conn);
		}

		private void ValidateSuburbPostCode(Connection conn)
		{
			// Counts Suburb rows that hold both values; the ? marks are positional, so PostCode is
			// added before Suburb to match the SQL. For example, a real suburb given with a
			// postcode it is not listed under counts 0 and fails.
			int suburbPostCodeCount = conn.FetchCount($"SELECT COUNT(*) FROM Suburb WHERE PostCode = ? AND Suburb = ?", cm => cm.AddParam("@PostCode", PostCode).AddParam("@Suburb", Suburb)); 
			if (suburbPostCodeCount <= 0)
				Writebacks.AddError(conn, this, () => Suburb, $"Suburb '{Suburb}' and PostCode '{PostCode}' is not valid.");
		}

		public void SetEnteralFeeding(string value, Connection conn)
		{
			// The string is converted by a LookupChecker that is created on each call and bound to
			// this record and connection; its Check result replaces EnteralFeeding.
			EnteralFeeding = new LookupChecker(this, conn, "EnteralOxygen", "ResResidentAHEntOxy", false, false).Check(value, () => EnteralFeeding, false);
		} 

		/// <summary>
		/// Resolves a resident code against p.PersonId only where Person joins to ResResident, so a
		/// person who is not a resident is reported as an Unknown Resident.
		/// </summary>
		public static DataChecker FK { get { return new DataChecker("Person p INNER JOIN ResResident r ON p.PersonUniq = r.PersonUniq", "p.PersonId", "Unknown Resident '<value>'", ""); } }
	}

	/// <summary>
	/// Holds the person part of the resident row, positions 0 to 13 except 8 plus Overwrite at 67,
	/// and rejects a PersonId that already exists in Person when Overwrite is N.
	/// </summary>
	public class Person_Resident_v4 : BasicBase 
	{ 
		/// <summary>
		/// Overwrite is declared first but tagged From(67), so the order of the properties here
		/// does not follow the From order.
		/// </summary>
		[From(67)] 
		public string								Overwrite 						{ get; set; }
		[From(0)] 
		[Uniq] 
		public string								PersonId 						{ get; set; }
		[From(1)] 
		public string								FirstName 						{ get; set; }
		[From(2)] 
		public string								MiddleName 						{ get; set; }
		[From(3)] 
		public string								Surname 						{ get; set; }
		[From(4)] 
		public string								Gender 							{ get; set; }
		[From(5)] 
		public string								Title 							{ get; set; }
		[From(6)] 
		public Nullable<DateTime>					DoB 							{ get; set; }
		[From(7),FK("MaritalType", true)] 
		public string							    MaritalType 					{ get; set; }
		[From(9)] 
		public string								HomePhone 						{ get; set; }
		[From(10)] 
		public string								WorkPhone 						{ get; set; }
		[From(11)] 
		public string								MobilePhone 					{ get; set; }
		[From(12)] 
		public string								Email 							{ get; set; }
		[From(13), FK("AddressType", true)] 
		public string							    BillingAddressType 				{ get; set; }
		
		public void SetGender(string value, Connection conn)
		{
			// The conversion itself is done by SetGenderBase; this setter only stores its result.
			Gender = SetGenderBase(value, conn);
		}
		public void SetOverwrite(string value, Connection conn)
		{
			// Builds a two-entry conversion from Y/Yes and N/No and applies it to the raw value.
			// ValidatePersonIdOverwrite tests for the exact string N, so these entries must keep
			// yielding that value.
			this.CreateConversion(conn, () => Overwrite, null).Add("Y", "Yes", "Y").Add("N", "No", "N").Convert(this, value, true, true);
		}

		protected override void OnValidate(Connection conn, Dictionary<PropertyInfo, DataChecker> dataCheckerCache)
		{
			base.OnValidate(conn, dataCheckerCache);
			ValidatePersonIdOverwrite(conn);
		}

		private void ValidatePersonIdOverwrite(Connection conn)
		{
			// Only an exact, case-sensitive N triggers the lookup; Y, null or any other value
			// skips it.
			if (Overwrite == "N")
			{
				int personCount = conn.FetchCount($"SELECT COUNT(*) FROM Person WHERE PersonId = ?", cmd => cmd.AddParam("PersonId", PersonId));
				// One or more matching Person rows is an error placed on Overwrite, which points
				// the user at the field that decides it.
				if (personCount >= 1)
					Writebacks.AddError(conn, this, () => Overwrite, $"Person Id '{PersonId}' already exists. Set Overwrite to Yes to overwrite existing data.");
			}	
		}
	}

	/// <summary>
	/// Holds the accommodation history part of the row: accommodation and entry type codes, flag
	/// and status numbers, assessed assets, a billing end date and departure details.
	/// </summary>
	public class ResResidentAccomHist_v4 : BasicBase
	{
		[From(24), FK(typeof(ResAccommodation), true)] 
		public string							    AccomCode 						{ get; set; }
		[From(26), FK("ResEntryType", true)] 
		public string							    EntryType 						{ get; set; }
		[From(28), DbEnum(0)] 
		public int									POWFlag 						{ get; set; }
		[From(29), DbEnum(0)] 
		public int									RespiteFlag 					{ get; set; }
		[From(30), DbEnum(0)] 
		public int									GovtDept 						{ get; set; }
		[From(31), DbEnum(0)] 
		public int									ACATStatus 						{ get; set; }
		[From(32)] 
		public Nullable<decimal>					AssessedAssets 					{ get; set; }
		[From(51), DbEnum(0)] 
		public Nullable<int>						FinanciallyAssessed 			{ get; set; }
		[From(52), DbEnum(0)] 
		public Nullable<int>						PostMarch2008Entry 				{ get; set; }
		[From(63)] 
		public Nullable<DateTime>					BillingEndDate 					{ get; set; }
		[From(64)] 
		public Nullable<DateTime>					DepartureDate 					{ get; set; }
		[From(65), FK("ResDepartureType", true)] 
		public string						        DepartureReasonCode 			{ get; set; }

		public void SetAssessedAssets(Nullable<decimal> value, Connection conn)
		{
			// A null value is stored as 0, so after this setter AssessedAssets is not null even
			// though its type allows null; for example, an empty input gives 0 and 1500.00 stays
			// 1500.00.
			AssessedAssets = (value ?? 0);
		}
	}

	/// <summary>
	/// Holds the AHRCS part: hardship, asset, pension and daily fee settings, the classification
	/// and ACFI values, supplements, the extra service rate, reduction rates, the deposit agreement
	/// and retention figures, and charge and interest options.
	/// </summary>
	public class ResResidentAHRCS_v4 : BasicBase 
	{ 
		[From(33), DbEnum(0)] 
		public int									HardshipClass 					{ get; set; }
		[From(34)] 
		public Nullable<decimal>					HardshipSupplement 				{ get; set; }
		[From(35), DbEnum(0)] 
		public int									AssetStatus 					{ get; set; }
		[From(36), DbEnum(0)] 
		public int									PensionStatus 					{ get; set; }
		[From(37), DbEnum(0)] 
		public int									BasicDailyFeeType 				{ get; set; }
		[From(38)] 
		public Nullable<decimal>					DailyFeeAmount 					{ get; set; }
		[From(39), FK("ResRCSClass", true)] 
		public string							    Classification 					{ get; set; }
		[From(40), DbEnum]
        public Nullable<int>                        ACFIA 				            { get; set; }
		[From(41), DbEnum]
        public Nullable<int>                        ACFIB 				            { get; set; }
		[From(42), DbEnum]
        public Nullable<int>                        ACFIC 				            { get; set; }
		[From(44)] 
		public Nullable<decimal>					AccommodationChargeAmount 		{ get; set; }
		[From(53), DbEnum(0)] 
		public Nullable<int>						SubsidyCalculationMethod 		{ get; set; }
		[From(66)] 
		public Nullable<DateTime>					AccommodationChargeEnd	 		{ get; set; }
		[From(68), DbEnum(0)] 
		public int									DementiaSupplement 				{ get; set; }
		[From(69), DbEnum(0)] 
		public int									VeteransSupplement 				{ get; set; }
		[From(70), DbEnum(0)] 
		public int									BdfSupplement 					{ get; set; }
		[From(71), DbEnum(0)] 
		public int									ReduceFeeByHardship 			{ get; set; }
		[From(72), DbEnum(0)] 
		public int									GrandparentedFeeRule 			{ get; set; }
		[From(73), FK("ResExtraServiceRate", true)] 
		public string							    ResExtraServiceRateCode 		{ get; set; }
		[From(74), DbEnum(0)] 
		public int									IncreaseExtraServiceRate 		{ get; set; }
		[From(75)] 
		public Decimal								CompensationReductionRate 		{ get; set; }
		[From(76)] 
		public Decimal								ExcessSocialLeaveReductionRate 	{ get; set; }
		[From(77), DbEnum(0)] 
		public int									DepositAgreementType 			{ get; set; }
		/// <summary>
		/// ResLocationCode here and LocationCode on the outer record both refer to ResLocation, but
		/// they sit at separate positions, 78 and 25.
		/// </summary>
		[From(78), FK(typeof(ResLocation), true)] 
		public string							    ResLocationCode 				{ get; set; }
		[From(79)] 
		public Decimal								DepositAmount 					{ get; set; }
		[From(80)] 
		public Decimal								LumpSumAmount 					{ get; set; }
		[From(81)] 
		public Decimal								DepositInterestRate 			{ get; set; }
		[From(82)] 
		public Decimal								RetentionValue 					{ get; set; }
		[From(83)] 
		public int									RetentionCount 					{ get; set; }
		[From(84)] 
		public int									MinimumRetentions 				{ get; set; }
		[From(85), DbEnum(0)] 
		public int									InterestChargedTo 				{ get; set; }
		[From(86)] 
		public Decimal								UnpaidFeeInterestRate 			{ get; set; }
		/// <summary>
		/// Positions 87 to 104 form six triples with the same layout, for Dap, Bdcf/Bcdf,
		/// MeanTested, ExServ, Comp and ExSocial: a ChargeToDeposit number, an optional
		/// AmountToCharge and a ChargeInterest number.
		/// </summary>
		[From(87), DbEnum(0)] 
		public int									DapChargeToDeposit 				{ get; set; }
		[From(88)] 
		public Nullable<Decimal>					DapAmountToCharge 				{ get; set; }
		[From(89), DbEnum(0)] 
		public int									DapChargeInterest 				{ get; set; }
		[From(90), DbEnum(0)] 
		public int									BdcfChargeToDeposit 			{ get; set; }
		[From(91)] 
		public Nullable<Decimal>					BcdfAmountToCharge 				{ get; set; }
		[From(92), DbEnum(0)] 
		public int									BcdfChargeInterest 				{ get; set; }
		[From(93), DbEnum(0)] 
		public int									MeanTestedChargeToDeposit		{ get; set; }
		[From(94)] 
		public Nullable<Decimal>					MeanTestedAmountToCharge 		{ get; set; }
		[From(95), DbEnum(0)] 
		public int									MeanTestedChargeInterest 		{ get; set; }
		[From(96), DbEnum(0)] 
		public int									ExServChargeToDeposit 			{ get; set; }
		[From(97)] 
		public Nullable<Decimal>					ExServAmountToCharge 			{ get; set; }
		[From(98), DbEnum(0)] 
		public int									ExServChargeInterest 			{ get; set; }
		[From(99), DbEnum(0)] 
		public int									CompChargeToDeposit 			{ get; set; }
		[From(100)] 
		public decimal?								CompAmountToCharge 				{ get; set; }
		[From(101), DbEnum(0)] 
		public int									CompChargeInterest 				{ get; set; }
		[From(102), DbEnum(0)] 
		public int									ExSocialChargeToDeposit 		{ get; set; }
		[From(103)] 
		public decimal?								ExSocialAmountToCharge 			{ get; set; }
		[From(104), DbEnum(0)] 
		public int									ExSocialChargeInterest 			{ get; set; }
		[From(105), DbEnum(0)] 
		public int									InterestCalcOption 				{ get; set; }
		[From(106)] 
		public Decimal								InterestCap 					{ get; set; }
}
}
