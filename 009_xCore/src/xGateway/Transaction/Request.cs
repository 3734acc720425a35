/*
 * Collects the input fields of a gateway transaction request and mirrors every value assigned to
 * it onto NextRequest, keeping a private copy in a backing field. Values arrive either one
 * property at a time or in bulk through the ymwDictionary constructor, which routes each accepted
 * source value through the same property setters. SetExpirationDate, SetBalanceData and
 * UpdateItems turn raw inputs into a two-digit expiry, numbered balance-transfer entries in
 * xMyData, and filtered line-item properties. Validate checks the base account first and then
 * rejects an amount still at zero, which relies on the xAmount setter having stored the amount in
 * _xAmount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace xCore.xGateway.Transaction
{
	public partial class Request : xGatewayBase
	{
		#region Public properties

		/// <summary>
		/// Backing fields for the setter-only properties below. No property has a getter, so these
		/// fields are where code in this class reads values back, as Validate does with _xAmount.
		/// </summary>
		private decimal _xAmount;
		private long _xRefNum;
		private string _xExternalRequestId;
		private string _xGatewayCVV;
		private string _xGatewayAVS;
		private string _xGatewayResponseResult;
		private string _xResponse3DSecure;
		private string _xGatewayRefNum;
		private string _xGiftPIN;
		private string _xGiftSetID;
		private string _xGiftLocationID;
		private string _xGiftRewardExp;
		private string _xGiftCardIndicator;
		private bool   _xIdentityVerified;
		private int    _xSequenceNumber;
		private int    _xIndex;
		private string _xDBA;
		private string _xDBAStreet;
		private string _xDBACity;
		private string _xDBAState;
		private string _xDBAZip;
		private string _xDBACountry;
		private string _xDBAEmail;
		private string _xMerchName;
		private string _xURL;
		private decimal _xHealthcareAmount;
		private decimal _xOtherHealthcareAmount;
		private decimal _xRxAmount;
		private decimal _xCopayAmount;
		private decimal _xClinicalAmount;
		private decimal _xDentalAmount;
		private decimal _xVisionAmount;
		private decimal _xTransitAmount;
		private string _xShipAmount;
		private string _xUploadName;
		private string _xDeviceAuthURL;
		private string _xDeviceData;
		private string _xDeviceDataType;
		private string _xData;
		private string _xSerializationType;

		/// <summary>
		/// Negative amounts are dropped silently: neither _xAmount nor NextRequest changes, so
		/// setting -5 leaves the previous amount (or zero) in place and a later Validate may then
		/// fail on zero. Zero itself is accepted. Every other setter in this class forwards its
		/// value without any check.
		/// </summary>
		public decimal xAmount
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { if (value >= 0) NextRequest.xAmount = _xAmount = value; }
		}
		/// <summary>
		/// The chained assignment stores value in the backing field and then passes that same value
		/// to the matching property of NextRequest, so the two stay equal as long as the value is
		/// set only through this property.
		/// </summary>
		public long xRefNum
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xRefNum = _xRefNum = value; }
		}
		public string xExternalRequestId
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xExternalRequestId = _xExternalRequestId = value; }
		}
		public string xGatewayCVV
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xGatewayCVV = _xGatewayCVV = value; }
		}
		public string xGatewayAVS
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xGatewayAVS = _xGatewayAVS = value; }
		}
		public string xGatewayResponseResult
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xGatewayResponseResult = _xGatewayResponseResult = value; }
		}
		public string xResponse3DSecure
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xResponse3DSecure = _xResponse3DSecure = value; }
		}
		public string xGatewayRefNum
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xGatewayRefNum = _xGatewayRefNum = value; }
		}
		public string xGiftPIN
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xGiftPIN = _xGiftPIN = value; }
		}
		public string xGiftSetID
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xGiftSetID = _xGiftSetID = value; }
		}
		public string xGiftLocationID
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xGiftLocationID = _xGiftLocationID = value; }
		}
		public string xGiftRewardExp
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xGiftRewardExp = _xGiftRewardExp = value; }
		}
		public string xGiftCardIndicator
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xGiftCardIndicator = _xGiftCardIndicator = value; }
		}
		public bool xIdentityVerified
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xIdentityVerified = _xIdentityVerified = value; }
		}
		public int xSequenceNumber
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xSequenceNumber = _xSequenceNumber = value; }
		}
		public int xIndex
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xIndex = _xIndex = value; }
		}
		public string xDBA
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xDBA = _xDBA = value; }
		}
		public string xDBAStreet
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xDBAStreet = _xDBAStreet = value; }
		}
		public string xDBACity
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xDBACity = _xDBACity = value; }
		}
		public string xDBAState
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xDBAState = _xDBAState = value; }
		}
		public string xDBAZip
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xDBAZip = _xDBAZip = value; }
		}
		public string xDBACountry
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xDBACountry = _xDBACountry = value; }
		}
		public string xDBAEmail
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xDBAEmail = _xDBAEmail = value; }
		}
		/// <summary>
		/// Still forwarded to NextRequest despite the Obsolete mark, and the dictionary constructor
		/// still assigns it from the source. It is stored apart from _xDBA, so setting one never
		/// changes the other.
		/// </summary>
		[Obsolete("Use xDBA")]
		public string xMerchName
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xMerchName = _xMerchName = value; }
		}
		public string xURL
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xURL = _xURL = value; }
		}
		/// <summary>
		/// Obsolete but still forwarded. Unlike the other healthcare amounts, the dictionary
		/// constructor never copies it from the source.
		/// </summary>
		[Obsolete("Not Used")]
		public decimal xHealthcareAmount
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xHealthcareAmount = _xHealthcareAmount = value; }
		}
		public decimal xOtherHealthcareAmount
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xOtherHealthcareAmount = _xOtherHealthcareAmount = value; }
		}
		public decimal xRxAmount
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xRxAmount = _xRxAmount = value; }
		}
		public decimal xCopayAmount
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xCopayAmount = _xCopayAmount = value; }
		}
		public decimal xClinicalAmount
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xClinicalAmount = _xClinicalAmount = value; }
		}
		public decimal xDentalAmount
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xDentalAmount = _xDentalAmount = value; }
		}
		public decimal xVisionAmount
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xVisionAmount = _xVisionAmount = value; }
		}
		public decimal xTransitAmount
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xTransitAmount = _xTransitAmount = value; }
		}
		/// <summary>
		/// Unlike the other amounts, xShipAmount is a string, so it is forwarded as text with no
		/// decimal conversion or sign check.
		/// </summary>
		public string xShipAmount
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xShipAmount = _xShipAmount = value; }
		}
		public string xUploadName
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xUploadName = _xUploadName = value; }
		}
		public string xDeviceAuthURL
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xDeviceAuthURL = _xDeviceAuthURL = value; }
		}
		public string xDeviceData
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xDeviceData = _xDeviceData = value; }
		}
		public string xDeviceDataType
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xDeviceDataType = _xDeviceDataType = value; }
		}
		public string xData
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xData = _xData = value; }
		}
		public string xSerializationType
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xSerializationType = _xSerializationType = value; }
		}
		public OnTransactionComplete OnTransactionComplete;
		private string _xLoadParamID;
		private bool _xContactless;
		private bool _xSendToFraud;
		private bool _xReturnMatchStatusOnly;
		private int _xExternalAccountID;
		private TempStore MyTempStore;
		private bool _xReturnPaymentID;
		private string _xFleetOdometer;
		private string _xFleetVehicleNumber;
		private string _xFleetVehicleIdentificationNumber;
		private string _xFleetCustomerData;
		private string _xFleetDriverNumber;
		private string _xFleetUserId;
		private string _xFleetDepartmentNumber;
		private string _xFleetLicenseNumber;
		private string _xFleetEmployeeNumber;
		private string _xFleetServiceLevel;
		private string _xFleetJobId;
		private string _xPrepaidGiftProgramId;
		private string _xPrepaidGiftUpc;
		private bool _xAccountUpdaterEnabled;
		private bool _xIsElectronicCashRegister;

		public string xLoadParamID
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xLoadParamID = _xLoadParamID = value; }
		}

		public bool xContactless
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xContactless = _xContactless = value; }
		}
		/// <summary>
		/// None of the properties from here to the end of this region is filled by the dictionary
		/// constructor; each reaches NextRequest only when assigned directly.
		/// </summary>
		public bool xSendToFraud
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xSendToFraud = _xSendToFraud = value; }
		}
		public bool xReturnMatchStatusOnly
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xReturnMatchStatusOnly = _xReturnMatchStatusOnly = value; }
		}

		public int xExternalAccountID
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xExternalAccountID = _xExternalAccountID = value; }
		}

		public bool xReturnPaymentID
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xReturnPaymentID = _xReturnPaymentID = value; }
		}

		public string xFleetOdometer
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xFleetOdometer = _xFleetOdometer = value; }
		}

		public string xFleetVehicleNumber
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xFleetVehicleNumber = _xFleetVehicleNumber = value; }
		}

		public string xFleetVehicleIdentificationNumber
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xFleetVehicleIdentificationNumber = _xFleetVehicleIdentificationNumber = value; }
		}

		public string xFleetCustomerData
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xFleetCustomerData = _xFleetCustomerData = value; }
		}

		public string xFleetDriverNumber
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xFleetDriverNumber = _xFleetDriverNumber = value; }
		}

		public string xFleetUserId
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xFleetUserId = _xFleetUserId = value; }
		}

		public string xFleetDepartmentNumber
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xFleetDepartmentNumber = _xFleetDepartmentNumber = value; }
		}

		public string xFleetLicenseNumber
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xFleetLicenseNumber = _xFleetLicenseNumber = value; }
		}

		public string xFleetEmployeeNumber
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xFleetEmployeeNumber = _xFleetEmployeeNumber = value; }
		}

		public string xFleetServiceLevel
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xFleetServiceLevel = _xFleetServiceLevel = value; }
		}

		public string xFleetJobId
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xFleetJobId = _xFleetJobId = value; }
		}

		public string xPrepaidGiftProgramId
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xPrepaidGiftProgramId = _xPrepaidGiftProgramId = value; }
		}

		public string xPrepaidGiftUpc
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xPrepaidGiftUpc = _xPrepaidGiftUpc = value; }
		}
		public bool xAccountUpdaterEnabled
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xAccountUpdaterEnabled = _xAccountUpdaterEnabled = value; }
		}
		public bool xIsElectronicCashRegister
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xIsElectronicCashRegister = _xIsElectronicCashRegister = value; }
		}
		private string _xServiceCity;
		public string xServiceCity
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xServiceCity = _xServiceCity = value; }
		}
		private string _xServiceState;
		public string xServiceState
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xServiceState = _xServiceState = value; }
		}

		private string _xServicePostalCode;
		public string xServicePostalCode
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xServicePostalCode = _xServicePostalCode = value; }
		}

		private string _xServiceCountry;
		public string xServiceCountry
		{ [MethodImpl(MethodImplOptions.NoInlining)]
			set { NextRequest.xServiceCountry = _xServiceCountry = value; }
		}
		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new transaction request with the default service settings.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Request()
		{
			
		}

		/// <summary>
		/// Initializes a new transaction request with the specified service.
		/// </summary>
		/// <param name="settings"> The service settings to use for the transaction. </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Request(RequestSettings settings): base (settings) { }

		/// <summary>
		/// Initializes a new transaction request configured with the source's Payload element.
		/// </summary>
		/// <param name="fullRequest">Second source of information (ymwDictionary to support ymwXML or xForm)</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Request(ymwDictionary fullRequest)
		{
			// The collection initializer calls Add once with fullRequest. The loop then reads the
			// resulting entries through the collection's element type, which supplies xIsPos and
			// the attribute indexer.
			foreach (var r in new xGatewayRequests {fullRequest})
			{
				// Entries whose xIsPos is false contribute nothing, leaving every property at
				// whatever it already held.
				if (r.xIsPos)
				{
					// Each line copies one attribute through its property setter, and only when
					// the value read differs from xPassword. An entry equal to xPassword therefore
					// leaves both the property and NextRequest untouched. The xAmount read passes
					// true as a second indexer argument, unlike every other line, and a negative
					// result is still discarded by the xAmount setter.
					if (r[xItemAttributeEnum.xAmount,true]!=xPassword) xAmount = r[xItemAttributeEnum.xAmount,true];
					if (r[xItemAttributeEnum.xRefNum]!=xPassword) xRefNum = r[xItemAttributeEnum.xRefNum];
					if (r[xItemAttributeEnum.xExternalRequestId] != xPassword) xExternalRequestId = r[xItemAttributeEnum.xExternalRequestId];
					if (r[xItemAttributeEnum.xGatewayCVV]!=xPassword) xGatewayCVV = r[xItemAttributeEnum.xGatewayCVV];
					if (r[xItemAttributeEnum.xGatewayAVS]!=xPassword) xGatewayAVS = r[xItemAttributeEnum.xGatewayAVS];
					if (r[xItemAttributeEnum.xGatewayResponseResult]!=xPassword) xGatewayResponseResult = r[xItemAttributeEnum.xGatewayResponseResult];
					if (r[xItemAttributeEnum.xResponse3DSecure]!=xPassword) xResponse3DSecure = r[xItemAttributeEnum.xResponse3DSecure];
					if (r[xItemAttributeEnum.xGatewayRefNum]!=xPassword) xGatewayRefNum = r[xItemAttributeEnum.xGatewayRefNum];
					if (r[xItemAttributeEnum.xGiftPIN]!=xPassword) xGiftPIN = r[xItemAttributeEnum.xGiftPIN];
					if (r[xItemAttributeEnum.xGiftSetID]!=xPassword) xGiftSetID = r[xItemAttributeEnum.xGiftSetID];
					if (r[xItemAttributeEnum.xGiftLocationID]!=xPassword) xGiftLocationID = r[xItemAttributeEnum.xGiftLocationID];
					if (r[xItemAttributeEnum.xGiftRewardExp]!=xPassword) xGiftRewardExp = r[xItemAttributeEnum.xGiftRewardExp];
					if (r[xItemAttributeEnum.xGiftCardIndicator]!=xPassword) xGiftCardIndicator = r[xItemAttributeEnum.xGiftCardIndicator];
					if (r[xItemAttributeEnum.xIdentityVerified]!=xPassword) xIdentityVerified = r[xItemAttributeEnum.xIdentityVerified];
					if (r[xItemAttributeEnum.xSequenceNumber]!=xPassword) xSequenceNumber = r[xItemAttributeEnum.xSequenceNumber];
					if (r[xItemAttributeEnum.xIndex]!=xPassword) xIndex = r[xItemAttributeEnum.xIndex];
					if (r[xItemAttributeEnum.xDBA]!=xPassword) xDBA = r[xItemAttributeEnum.xDBA];
					if (r[xItemAttributeEnum.xDBAStreet]!=xPassword) xDBAStreet = r[xItemAttributeEnum.xDBAStreet];
					if (r[xItemAttributeEnum.xDBACity]!=xPassword) xDBACity = r[xItemAttributeEnum.xDBACity];
					if (r[xItemAttributeEnum.xDBAState]!=xPassword) xDBAState = r[xItemAttributeEnum.xDBAState];
					if (r[xItemAttributeEnum.xDBAZip]!=xPassword) xDBAZip = r[xItemAttributeEnum.xDBAZip];
					if (r[xItemAttributeEnum.xDBACountry]!=xPassword) xDBACountry = r[xItemAttributeEnum.xDBACountry];
					if (r[xItemAttributeEnum.xDBAEmail]!=xPassword) xDBAEmail = r[xItemAttributeEnum.xDBAEmail];
					if (r[xItemAttributeEnum.xMerchName]!=xPassword) xMerchName = r[xItemAttributeEnum.xMerchName];
					if (r[xItemAttributeEnum.xURL]!=xPassword) xURL = r[xItemAttributeEnum.xURL];
					if (r[xItemAttributeEnum.xOtherHealthcareAmount]!=xPassword) xOtherHealthcareAmount = r[xItemAttributeEnum.xOtherHealthcareAmount];
					if (r[xItemAttributeEnum.xRxAmount]!=xPassword) xRxAmount = r[xItemAttributeEnum.xRxAmount];
					if (r[xItemAttributeEnum.xCopayAmount]!=xPassword) xCopayAmount = r[xItemAttributeEnum.xCopayAmount];
					if (r[xItemAttributeEnum.xClinicalAmount]!=xPassword) xClinicalAmount = r[xItemAttributeEnum.xClinicalAmount];
					if (r[xItemAttributeEnum.xDentalAmount]!=xPassword) xDentalAmount = r[xItemAttributeEnum.xDentalAmount];
					if (r[xItemAttributeEnum.xVisionAmount]!=xPassword) xVisionAmount = r[xItemAttributeEnum.xVisionAmount];
					if (r[xItemAttributeEnum.xTransitAmount]!=xPassword) xTransitAmount = r[xItemAttributeEnum.xTransitAmount];
					if (r[xItemAttributeEnum.xShipAmount]!=xPassword) xShipAmount = r[xItemAttributeEnum.xShipAmount];
					if (r[xItemAttributeEnum.xUploadName]!=xPassword) xUploadName = r[xItemAttributeEnum.xUploadName];
					if (r[xItemAttributeEnum.xData]!=xPassword) xData = r[xItemAttributeEnum.xData];
					if (r[xItemAttributeEnum.xSerializationType]!=xPassword) xSerializationType = r[xItemAttributeEnum.xSerializationType];
					if (r[xItemAttributeEnum.xLoadParamID]!=xPassword) xLoadParamID = r[xItemAttributeEnum.xLoadParamID];
					if (r[xItemAttributeEnum.xContactless]!=xPassword) xContactless = r[xItemAttributeEnum.xContactless];
					if (r[xItemAttributeEnum.xPayFacLogin]!=xPassword) xPayFacLogin = r[xItemAttributeEnum.xPayFacLogin];
					if (r[xItemAttributeEnum.xPayFacPassword]!=xPassword) xPayFacPassword = r[xItemAttributeEnum.xPayFacPassword];
					if (r[xItemAttributeEnum.xTransArmorToken]!=xPassword) xTransArmorToken = r[xItemAttributeEnum.xTransArmorToken];
					if (r[xItemAttributeEnum.xIgnoreDetokenization] != xPassword) xIgnoreDetokenization = r[xItemAttributeEnum.xIgnoreDetokenization];
					if (r[xItemAttributeEnum.xNewTransaction]!=xPassword) xNewTransaction = r[xItemAttributeEnum.xNewTransaction];
					if (r[xItemAttributeEnum.xOperatorID]!=xPassword) xOperatorID = r[xItemAttributeEnum.xOperatorID];
					if (r[xItemAttributeEnum.xReceiptType]!=xPassword) xReceiptType = r[xItemAttributeEnum.xReceiptType];
					// A property added to this class is filled from the dictionary only if a
					// matching guarded line is added to this block; nothing maps attributes to
					// properties automatically.
					if (r[xItemAttributeEnum.xOnFile]!=xPassword) xOnFile = r[xItemAttributeEnum.xOnFile];
				}
			}
		}
		#endregion

		#region Public methods

		/// <summary>
		/// Sets the expiration date on the card.
		/// </summary>
		/// <param name="month">The month to expire the card on.</param>
		/// <param name="year">The year to expire the card on.</param>
		/// <param name="validate">[REQUIRED FOR TransArmor] True if the expiration date should be validated. False to ignore the validity of the expiration date.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetExpirationDate(int month, int year, bool validate)
		{
			// Reduces the year to its last two digits before anything else: 2027 becomes 27 and 7
			// stays 7. Because the C# remainder keeps the sign of the dividend, -2027 becomes -27.
			// The year is never range-checked, even when validate is true.
			year %= 100;
			// Month is checked only when validate is true. The throw comes before either property
			// is assigned, so a rejected call leaves the previous expiry intact. With validate
			// false, a month of 0 or 13 is stored as given.
			if (validate && (month < 1 || month > 12))
			{
				throw new ArgumentOutOfRangeException(nameof(month));
			}
			// Both parts are stored as strings via xAsString. Whether a single digit is padded
			// depends on xAsString, because a year of 2005 reaches it as the int 5.
			xExpirationMonth = month.xAsString();
			xExpirationYear = year.xAsString();
		}

		/// <summary>
		/// Sends the balance transfer data to the gateway.
		/// </summary>
		/// <param name="data">The source of the data to send to the gateway.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetBalanceData(TempStore data)
		{
			// Reads exactly the first four entries of data.xT12_CC_Pmt, so data must be non-null
			// and hold at least four entries; any extra entries are ignored. Zero-based entry i
			// goes under keys numbered i + 1, so index 2 lands under old_ctc_vcd3. A shorter
			// collection makes the indexing throw after some keys have already been added to
			// xMyData.
			xMyData.xAdd("old_ctc_vcd1", data.xT12_CC_Pmt[0].xT12_CC_Num);
			xMyData.xAdd("old_ctc_vcd2", data.xT12_CC_Pmt[1].xT12_CC_Num);
			xMyData.xAdd("old_ctc_vcd3", data.xT12_CC_Pmt[2].xT12_CC_Num);
			xMyData.xAdd("old_ctc_vcd4", data.xT12_CC_Pmt[3].xT12_CC_Num);

			// Amounts follow the same index-to-number mapping as the card numbers above.
			xMyData.xAdd("old_ctc_psn_mpa1", data.xT12_CC_Pmt[0].xT12_Amount);
			xMyData.xAdd("old_ctc_psn_mpa2", data.xT12_CC_Pmt[1].xT12_Amount);
			xMyData.xAdd("old_ctc_psn_mpa3", data.xT12_CC_Pmt[2].xT12_Amount);
			xMyData.xAdd("old_ctc_psn_mpa4", data.xT12_CC_Pmt[3].xT12_Amount);

			// In these keys the number sits inside the key rather than at its end, so code that
			// builds the key by appending a number will not find these entries.
			xMyData.xAdd("old_ctc_1_nbr_yw", data.xT12_CC_Pmt[0].xT12_CheckNumber);
			xMyData.xAdd("old_ctc_2_nbr_yw", data.xT12_CC_Pmt[1].xT12_CheckNumber);
			xMyData.xAdd("old_ctc_3_nbr_yw", data.xT12_CC_Pmt[2].xT12_CheckNumber);
			xMyData.xAdd("old_ctc_4_nbr_yw", data.xT12_CC_Pmt[3].xT12_CheckNumber);
		}

		#endregion

		/// <summary>
		/// Ensures the transaction request can be executed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void Validate()
		{
			// The base account check runs first, so an account problem is reported before a
			// missing amount.
			base.xValidateAccount();
			// _xAmount is zero when xAmount was never set, was set to 0, or was only given
			// negative values that the setter dropped. Any of these raises GatewayException
			// carrying Amount, the runtime type name and xOrderNum.
			if (_xAmount == 0) { throw new GatewayException("Amount", this.GetType().Name, this.xOrderNum); }
		}

		/// <summary>
		/// Applies serialized line-item data as properties. Only the serialization type nvc is
		/// handled; any other value, including null, matches no case and changes nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateItems(string serializationType, string data)
		{
			switch (serializationType)
			{
				case "nvc":
					var lineItems = data.xDeserializeNvc();
					var order = 1;
					// xRecurring is reset before the loop so repeated calls do not accumulate. It
					// ends up as the sum of every RecurringAmount value, not the number of such
					// entries.
					xRecurring = 0;
					foreach (var lineItem in lineItems)
					{
						// Keys outside allowedLineItemColumns are skipped, which limits the
						// property names xSetProperty can be asked to set. The match is exact and
						// case-sensitive.
						if (!allowedLineItemColumns.Contains(lineItem.Key)) continue;
						// Builds the target property name from the key and the suffix xTrailing
						// returns for order, then assigns the raw string value through
						// xSetProperty.
						xSetProperty(lineItem.Key + xTrailing(order), lineItem.Value);
						// Only the exact key RecurringAmount adds to xRecurring; RecurringAmounts
						// is set as a property but is not counted. A null value counts as 0.
						// Non-numeric text makes Convert.ToInt32 throw a FormatException after
						// earlier properties have already been set.
						if (lineItem.Key == "RecurringAmount") xRecurring += Convert.ToInt32(lineItem.Value??"0");
					}

					// Count includes every pair, including those the filter skipped. For example,
					// 6 pairs with one RecurringAmount of 2 give 6 - 2 + 1 = 5, stored as the
					// string 5.
					xNumItems = (lineItems.Count - xRecurring + 1).xAsString();
					break;
			}
		}

		/// <summary>
		/// Static, so it is built once for the type. It uses the default string comparer, so
		/// lookups are ordinal and case-sensitive. Each item column appears both in a plain form
		/// and in a form ending in ds. Both RecurringAmount and RecurringAmounts are allowed, but
		/// only the first is summed into xRecurring.
		/// </summary>
		private static readonly HashSet<string> allowedLineItemColumns = new HashSet<string> {
				"ItemCommodityCodes",
				"ItemCommodityCodeds",
				"ItemDescriptor",
				"ItemDescriptords",
				"ItemProductCode",
				"ItemProductCodeds",
				"ItemQuantity",
				"ItemQuantityds",
				"ItemUnitOfMeasure",
				"ItemUnitOfMeasureds",
				"ItemUnitCost",
				"ItemUnitCostds",
				"ItemDiscountAmount",
				"ItemDiscountAmountds",
				"ItemTotalAmount",
				"ItemTotalAmountds",
				"ItemTotalTaxAmount",
				"ItemTotalTaxAmountds",
				"ItemTaxDetails",
				"ItemTaxDetailsds",
				"ItemDiscountRate",
				"ItemDiscountRateds",
				"ItemCatalogNumber",
				"ItemCatalogNumberds",
				"ItemBarcodeNumber",
				"ItemBarcodeNumberds",
				"ItemLTOZ",
				"ItemLTOZds",
				"ItemAlcoholContent",
				"ItemAlcoholContentds",
				"ItemAlcoholType",
				"ItemAlcoholTypeds",
				"RecurringAmount",
				"RecurringAmounts"
		};
	}
}
