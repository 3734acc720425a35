/*
 * Holds a flat set of gateway report result values: transaction details, fee and rate figures,
 * merchant and order data, batch totals split by brand and payment type, and a group of
 * xLegacy-prefixed values. Each value lives in a private field and is written through a public
 * property whose only accessor is a set accessor that stores the incoming value unchanged. No step
 * validates, parses, converts or derives anything, so no call order is required and the last
 * assignment to a property wins. Most values are strings, and five are bools that stay false until
 * set.
 */
using System.Runtime.CompilerServices;

namespace xCore.xGateway
{
	/// <summary>
	/// Abstract with a protected constructor, so only a derived type can be created. This level
	/// declares only fields, set accessors and the constructor.
	/// </summary>
	public abstract class xGatewayBaseReportResult : xGatewayBaseReport
	{
		#region Members
		/// <summary>
		/// One of five bool fields; all the others are strings. A bool cannot tell "never set" from
		/// "set to false", because both leave it false. The string fields stay null until assigned.
		/// </summary>
		private bool _xIsTOR;
		private string _xDomain;
		private string _xWebsite;
		/// <summary>
		/// _xRequest_Client_IP and _xClientIP are separate fields with separate setters. Assigning
		/// one leaves the other untouched, so a caller that wants both filled must set both.
		/// </summary>
		private string _xRequest_Client_IP;
		private string _xClientIP;
		/// <summary>
		/// Stored exactly as passed. Nothing in this class masks, trims or checks the length of the
		/// text, so the field holds whatever form the caller supplies. The same holds for the
		/// masked account number below.
		/// </summary>
		private string _xMaskedCardNumber;
		private string _xMaskedAccountNumber;
		/// <summary>
		/// Amounts such as this balance are kept as text. "12.50", "12.5" and an empty string are
		/// all accepted and stay distinct, because no numeric parsing happens here.
		/// </summary>
		private string _xRemainingBalance;
		private string _xCardBin;
		private string _xCCType;
		private string _xGiftMessage;
		/// <summary>
		/// The xGateway-prefixed fields form one group, and the xResponse-prefixed fields declared
		/// later form another. They are independent storage, so setting xGatewayRefNum, for
		/// example, does not fill _xResponseRefNum.
		/// </summary>
		private string _xGatewayRefNum;
		private string _xGatewayResult;
		private string _xGatewayError;
		/// <summary>
		/// Three AVS-named fields and one CVV field. Each is filled by its own setter, with no
		/// cross-checking between them.
		/// </summary>
		private string _xGatewayAVS;
		private string _xGatewayAVSS;
		private string _xGatewayAVSZ;
		private string _xGatewayCVV;
		private string _xGatewayResponseResult;
		private string _xResponse3DSecure;
		/// <summary>
		/// _xOrderItems and the single-item fields below each hold one string. There is no
		/// collection type here, so several items can only be carried inside one string.
		/// </summary>
		private string _xOrderItems;
		private string _xItemName;
		private string _xItemPrice;
		private string _xItemSKU;
		private string _xQuantity;
		private string _xProcessor;
		/// <summary>
		/// These three flags and _xIsTOR are plain bools. Similar-looking values such as
		/// _xIsSplitCapturable and _xIsInternational are strings and keep whatever text is
		/// assigned.
		/// </summary>
		private bool _xIsDebit;
		private bool _xIsSwiped;
		private bool _xIsEMV;
		private string _xPaymentId;
		private string _xReviewed;
		private string _xIssuerResponseCode;
		private string _xFraudResubmitted;
		private string _xSendToFraud;
		/// <summary>
		/// _xSubtotal and _xCoupon are independent of the fee and net fields, and no total is
		/// recomputed when either one changes.
		/// </summary>
		private string _xSubtotal;
		private string _xCoupon;
		private string _xOrderStatus;
		private string _xFeatureType;
		private string _xLimitFields;
		private string _xQueryByMID;
		private string _xForceAthenaReporting;
		private string _xReturnRefundAmount;
		private string _xUseNewReporting;
		private string _xAccountUpdateSource;
		private string _xCardSource;
		private string _xExternalTransactionID;
		/// <summary>
		/// The fee and rate values are held as text and are never combined with one another or with
		/// any amount field. Callers must supply every derived figure themselves.
		/// </summary>
		private string _xProcessingFee;
		private string _xFeePercentage;
		private string _xFeePerTransaction;
		private string _xInternationalProcessingFee;
		private string _xSplitAmount;
		private string _xRatePercentage;
		private string _xRatePerItem;
		private string _xInternationalRatePercentage;
		private string _xNetAmount;
		private string _xAchReturnFee;
		private string _xIssuingBank;
		private string _xIssuingBankPhone;
		private string _xIssuingBankWebsite;
		private string _xBinType;
		private string _xIsSplitCapturable;
		private string _xClearedCount;
		private string _xClearedAmount;
		private string _xResponseNameVerificationCode;
		private string _xResponseEmailVerificationCode;
		private string _xResponsePhoneVerificationCode;
		/// <summary>
		/// A string, not a bool, so values such as "true", "Y" or "1" are all stored as given. This
		/// class attaches no meaning to any of them.
		/// </summary>
		private string _xIsInternational;
		private string _xCardAuth;
		private string _xTransactionType;
		private string _xTransactionMode;
		private string _xRecurringFrequency;
		private string _xRecurringEnd;
		private string _xForceAuthentication;
		private string _xTTPToken;
		private string _xOrderChannel;
		private string _xCurrencyCode;
		private string _xVerifyPayload;
		private string _xVerifyResponse;
		private string _xEnginePassthrough;
		// New Fields
		private string _xMerchantLogo;
		/// <summary>
		/// Merchant address parts are split across separate fields, including a second street line.
		/// None is required, and any part left unset stays null.
		/// </summary>
		private string _xMerchantName;
		private string _xMerchantStreet;
		private string _xMerchantStreet2;
		private string _xMerchantCity;
		private string _xMerchantState;
		private string _xMerchantZip;
		private string _xMerchantPhone;
		private string _xShipAmount;
		private string _xShipMethod;
		private string _xOrderType;
		private string _xOrderDate;
		private string _xLoginName;
		private string _xLoginPassword;
		private string _xCustomerComments;
		private string _xSalesRepComments;
		private string _xEnteredDate;
		/// <summary>
		/// The xResponse-prefixed fields cover the same kinds of values as the xGateway-prefixed
		/// group (result, error, AVS, CVV, reference number), but they are distinct fields. Nothing
		/// copies one group into the other.
		/// </summary>
		private string _xResponseResult;
		private string _xResponseError;
		private string _xResponseAVSCode;
		private string _xResponseCVVCode;
		private string _xResponseRefNum;
		/// <summary>
		/// _xErrorCode is separate from both _xGatewayError and _xResponseError. All three can hold
		/// different values at once, and no setter looks at the others.
		/// </summary>
		private string _xErrorCode;
		private string _xAuthNetwork;
		private string _xAuthNetworkIDCode;
		// Batch fields
		private string _xBatchDate;
		private string _xBatchTime;
		private string _xClerk;
		/// <summary>
		/// Totals are stored, not computed. Suppose _xSaleAmount is "100.00" and _xCreditAmount is
		/// "20.00". _xNetTotalAmount still holds whatever was last assigned to it, or null, until a
		/// caller sets it to "80.00" or any other text.
		/// </summary>
		private string _xTotalAmount;
		private string _xTotalCount;
		private string _xTotalProcessingFeeAmount;
		private string _xTotalProcessingFeeCount;
		private string _xNetTotalAmount;
		private string _xNetTotalCount;
		private string _xSaleAmount;
		private string _xSaleCount;
		private string _xCreditAmount;
		private string _xCreditCount;
		/// <summary>
		/// Each amount field has a matching count field, and the two are set independently. A count
		/// of "3" with its amount left null is accepted.
		/// </summary>
		private string _xVisaMcDiscAmount;
		private string _xVisaMcDiscCount;
		private string _xCreditCardAmount;
		private string _xCreditCardCount;
		private string _xEMVPinAmount;
		private string _xEMVPinCount;
		private string _xAchAmount;
		private string _xAchCount;
		private string _xDebitAmount;
		private string _xDebitCount;
		private string _xEBTCount;
		private string _xEBTAmount;
		private string _xAmexCount;
		private string _xAmexAmount;
		/// <summary>
		/// The per-brand fields come in groups of four: sale count, sale amount, credit count and
		/// credit amount. Each is its own field, and the brand figures are not summed into
		/// _xTotalAmount or _xTotalCount.
		/// </summary>
		private string _xVisaSaleCount;
		private string _xVisaSaleAmount;
		private string _xVisaCreditCount;
		private string _xVisaCreditAmount;
		private string _xVisaDSSaleCount;
		private string _xVisaDSSaleAmount;
		private string _xVisaDSCreditCount;
		private string _xVisaDSCreditAmount;
		private string _xMCSaleCount;
		private string _xMCSaleAmount;
		private string _xMCCreditCount;
		private string _xMCCreditAmount;
		private string _xDiscoverSaleCount;
		private string _xDiscoverSaleAmount;
		private string _xDiscoverCreditCount;
		private string _xDiscoverCreditAmount;
		private string _xDinersSaleCount;
		private string _xDinersSaleAmount;
		private string _xDinersCreditCount;
		private string _xDinersCreditAmount;
		private string _xAmexSaleCount;
		private string _xAmexSaleAmount;
		private string _xAmexCreditCount;
		private string _xAmexCreditAmount;
		private string _xEBTSaleCount;
		private string _xEBTSaleAmount;
		private string _xEBTCreditCount;
		private string _xEBTCreditAmount;
		private string _xEwicSaleCount;
		private string _xEwicSaleAmount;
		private string _xEwicCreditCount;
		private string _xEwicCreditAmount;
		/// <summary>
		/// Sits among the count and amount fields but has no partner field. It is a single string.
		/// </summary>
		private string _xEwicModifiedItems;
		private string _xDebitSaleCount;
		private string _xDebitSaleAmount;
		private string _xDebitCreditCount;
		private string _xDebitCreditAmount;
		private string _xEMVPinSaleCount;
		private string _xEMVPinSaleAmount;
		private string _xEMVPinCreditCount;
		private string _xEMVPinCreditAmount;
		private string _xAchSaleCount;
		private string _xAchSaleAmount;
		private string _xAchCreditCount;
		private string _xAchCreditAmount;
		// Other fields
		private string _xGroupID;
		private string _xMemberID;
		private string _xGiftRewardExp;
		private string _xGiftPin;
		private string _xLocation;
		private string _xParentLocation;
		private string _xTransactionCount;
		private string _xDigitalWalletType;
		/// <summary>
		/// A 3DS-named string code, declared apart from the bool _x3dsConsumerInteraction below.
		/// The two are set separately, and nothing keeps them consistent.
		/// </summary>
		private string _x3dsResponseCode;
		/// <summary>
		/// The four crypto fields are independent strings. _xCryptoProcessingFee,
		/// _xCryptoNetworkFee and _xCryptoTransactionFee are not added together anywhere in this
		/// class.
		/// </summary>
		private string _xCryptoStatus;
		private string _xCryptoProcessingFee;
		private string _xCryptoNetworkFee;
		private string _xCryptoTransactionFee;
		private bool _x3dsConsumerInteraction;
		private string _xAdditionalRefnum;
		private string _xAdditionalAuthAmount;
		private string _xTransferMerchantName;
		private string _xVersionApi;
		/// <summary>
		/// The twelve xLegacy-prefixed fields are opaque strings to this class. Each is written by
		/// its own setter and kept unchanged.
		/// </summary>
		private string _xLegacyBelvilix_SID;
		private string _xLegacyBelvilix_UID;
		private string _xLegacyBelvilix_Client;
		private string _xLegacyBelvilix_Charge_Client;
		private string _xLegacyBelvilix_Submit;
		private string _xLegacyBelvilix_Generate;
		private string _xLegacyBelvilix_Charge;
		private string _xLegacyBelvilix_ClientID;
		private string _xLegacyBelvilix_Client_Type;
		private string _xLegacyBelvilix_CType;
		private string _xLegacyBelvilix_Record_External_Transaction;
		private string _xLegacyBelvilix_Auto_Request;
		#endregion

		#region Common

		/// <summary>
		/// NoInlining stops the JIT from inlining this constructor into its callers, so it always
		/// runs as its own call frame. The same attribute is applied to every set accessor below.
		/// The body is empty, so after base() runs, all fields here keep their defaults: null for
		/// strings and false for bools.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected xGatewayBaseReportResult() : base()
		{

		}
		/// <summary>
		/// Every property follows one pattern: a set accessor only, with no get accessor, which
		/// assigns value straight into its private field. Because there is no get accessor, code
		/// outside the class cannot read the value back through the property.
		/// </summary>
		public bool xIsTOR
		{
			// The attribute sits on the accessor, not on the property, because MethodImpl can
			// target only methods and constructors.
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Assigning true and then false leaves false. The setter keeps no history and
				// raises no notification.
				_xIsTOR = value;
			}
		}
		public string xDomain
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xDomain = value;
			}
		}
		public string xWebsite
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xWebsite = value;
			}
		}
		public string xRequest_Client_IP
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xRequest_Client_IP = value;
			}
		}
		public string xClientIP
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xClientIP = value;
			}
		}
		/// <summary>
		/// Null or empty input is stored as-is and replaces any earlier value. Nothing guards
		/// against overwriting a value set earlier on the same instance.
		/// </summary>
		public string xMaskedCardNumber
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xMaskedCardNumber = value;
			}
		}
		public string xMaskedAccountNumber
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xMaskedAccountNumber = value;
			}
		}
		/// <summary>
		/// Passing "-5.00" or "abc" succeeds just as "5.00" does, since the value is not parsed.
		/// </summary>
		public string xRemainingBalance
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xRemainingBalance = value;
			}
		}
		public string xCardBin
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xCardBin = value;
			}
		}
		public string xCCType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xCCType = value;
			}
		}
		public string xGiftMessage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xGiftMessage = value;
			}
		}
		public string xGatewayRefNum
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xGatewayRefNum = value;
			}
		}
		/// <summary>
		/// No particular set of result strings is enforced. The setter accepts any text, and
		/// comparing results is left to whatever code uses the field.
		/// </summary>
		public string xGatewayResult
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xGatewayResult = value;
			}
		}
		public string xGatewayError
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xGatewayError = value;
			}
		}
		public string xGatewayAVS
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xGatewayAVS = value;
			}
		}
		public string xGatewayAVSS
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xGatewayAVSS = value;
			}
		}
		public string xGatewayAVSZ
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xGatewayAVSZ = value;
			}
		}
		public string xGatewayCVV
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xGatewayCVV = value;
			}
		}
		/// <summary>
		/// Distinct from both xGatewayResult and xResponseResult. Assigning any one of these three
		/// never touches the other two.
		/// </summary>
		public string xGatewayResponseResult
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xGatewayResponseResult = value;
			}
		}
		public string xResponse3DSecure
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xResponse3DSecure = value;
			}
		}
		public string xOrderItems
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xOrderItems = value;
			}
		}
		public string xItemName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xItemName = value;
			}
		}
		public string xItemPrice
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xItemPrice = value;
			}
		}
		public string xItemSKU
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xItemSKU = value;
			}
		}
		public string xQuantity
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xQuantity = value;
			}
		}
		public string xProcessor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xProcessor = value;
			}
		}
		/// <summary>
		/// Independent of the debit count and amount fields in the batch group. Setting this to
		/// true does not move any batch figure.
		/// </summary>
		public bool xIsDebit
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xIsDebit = value;
			}
		}
		public bool xIsSwiped
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xIsSwiped = value;
			}
		}
		public bool xIsEMV
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xIsEMV = value;
			}
		}
		public string xPaymentId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xPaymentId = value;
			}
		}
		public string xReviewed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xReviewed = value;
			}
		}
		public string xIssuerResponseCode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xIssuerResponseCode = value;
			}
		}
		public string xFraudResubmitted
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xFraudResubmitted = value;
			}
		}
		public string xSendToFraud
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xSendToFraud = value;
			}
		}
		public string xSubtotal
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xSubtotal = value;
			}
		}
		public string xCoupon
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xCoupon = value;
			}
		}
		public string xOrderStatus
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xOrderStatus = value;
			}
		}
		public string xFeatureType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xFeatureType = value;
			}
		}
		/// <summary>
		/// Stored as one string. The setter does not split it into parts or limit which other
		/// properties can be set afterwards.
		/// </summary>
		public string xLimitFields
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xLimitFields = value;
			}
		}
		/// <summary>
		/// Kept as a string rather than a bool. Any value, including an empty string, is stored
		/// without interpretation.
		/// </summary>
		public string xQueryByMID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xQueryByMID = value;
			}
		}

		public string xForceAthenaReporting
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xForceAthenaReporting = value;
			}
		}
		public string xReturnRefundAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xReturnRefundAmount = value;
			}
		}
		/// <summary>
		/// Like the other string-typed options near it, the value is stored as text with no
		/// conversion to bool. A stored "false" and a null value therefore remain different.
		/// </summary>
		public string xUseNewReporting
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xUseNewReporting = value;
			}
		}
		public string xAccountUpdateSource
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xAccountUpdateSource = value;
			}
		}
		public string xCardSource
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xCardSource = value;
			}
		}
		public string xExternalTransactionID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xExternalTransactionID = value;
			}
		}
		/// <summary>
		/// Not derived from the percentage and per-transaction fields. Take xFeePercentage "3" and
		/// xFeePerTransaction "0.25" on a "10.00" sale: 3% of 10.00 is 0.30, plus 0.25 gives 0.55.
		/// This field still holds only what a caller assigns, not "0.55".
		/// </summary>
		public string xProcessingFee
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xProcessingFee = value;
			}
		}
		public string xFeePercentage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xFeePercentage = value;
			}
		}
		public string xFeePerTransaction
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xFeePerTransaction = value;
			}
		}
		/// <summary>
		/// The international fee and rate fields are independent of xIsInternational. Setting the
		/// fee does not mark anything as international.
		/// </summary>
		public string xInternationalProcessingFee
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xInternationalProcessingFee = value;
			}
		}
		/// <summary>
		/// Declared beside xIsSplitCapturable, but each is set on its own. A split amount can be
		/// present while that flag is still null.
		/// </summary>
		public string xSplitAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xSplitAmount = value;
			}
		}
		public string xRatePercentage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xRatePercentage = value;
			}
		}
		public string xRatePerItem
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xRatePerItem = value;
			}
		}
		public string xInternationalRatePercentage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xInternationalRatePercentage = value;
			}
		}
		/// <summary>
		/// Net is not computed from the sale amount and fees. A caller must assign it, or it stays
		/// null.
		/// </summary>
		public string xNetAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xNetAmount = value;
			}
		}
		public string xAchReturnFee
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xAchReturnFee = value;
			}
		}
		public string xIssuingBank
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xIssuingBank = value;
			}
		}
		public string xIssuingBankPhone
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xIssuingBankPhone = value;
			}
		}
		public string xIssuingBankWebsite
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xIssuingBankWebsite = value;
			}
		}
		public string xBinType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xBinType = value;
			}
		}
		public string xIsSplitCapturable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xIsSplitCapturable = value;
			}
		}
		/// <summary>
		/// Cleared count and cleared amount are separate strings. A count of "0" next to a
		/// non-empty amount is accepted.
		/// </summary>
		public string xClearedCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xClearedCount = value;
			}
		}
		public string xClearedAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xClearedAmount = value;
			}
		}
		public string xResponseNameVerificationCode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xResponseNameVerificationCode = value;
			}
		}
		public string xResponseEmailVerificationCode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xResponseEmailVerificationCode = value;
			}
		}
		public string xResponsePhoneVerificationCode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xResponsePhoneVerificationCode = value;
			}
		}
		public string xIsInternational
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xIsInternational = value;
			}
		}
		public string xCardAuth
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xCardAuth = value;
			}
		}
		public string xTransactionType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xTransactionType = value;
			}
		}
		public string xTransactionMode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xTransactionMode = value;
			}
		}
		public string xRecurringFrequency
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xRecurringFrequency = value;
			}
		}
		public string xRecurringEnd
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xRecurringEnd = value;
			}
		}
		public string xForceAuthentication
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xForceAuthentication = value;
			}
		}
		/// <summary>
		/// The token text is stored unmodified and can be replaced by a later assignment. The
		/// setter does not compare the old and new values.
		/// </summary>
		public string xTTPToken
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xTTPToken = value;
			}
		}
		public string xOrderChannel
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xOrderChannel = value;
			}
		}
		public string xCurrencyCode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xCurrencyCode = value;
			}
		}
		/// <summary>
		/// Payload and response are two independent strings. The setter does not pair them, so a
		/// response can be stored with no payload.
		/// </summary>
		public string xVerifyPayload
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xVerifyPayload = value;
			}
		}
		public string xVerifyResponse
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xVerifyResponse = value;
			}
		}
		/// <summary>
		/// Any text, including structured content, is kept as one opaque string.
		/// </summary>
		public string xEnginePassthrough
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xEnginePassthrough = value;
			}
		}

		// New
		public string xMerchantLogo
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xMerchantLogo = value;
			}
		}
		public string xMerchantName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xMerchantName = value;
			}
		}
		public string xMerchantStreet
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xMerchantStreet = value;
			}
		}
		public string xMerchantStreet2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xMerchantStreet2 = value;
			}
		}
		public string xMerchantCity
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xMerchantCity = value;
			}
		}
		public string xMerchantState
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xMerchantState = value;
			}
		}
		public string xMerchantZip
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xMerchantZip = value;
			}
		}
		public string xMerchantPhone
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xMerchantPhone = value;
			}
		}
		public string xShipAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xShipAmount = value;
			}
		}
		public string xShipMethod
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xShipMethod = value;
			}
		}
		public string xOrderType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xOrderType = value;
			}
		}
		/// <summary>
		/// Dates are strings here, so the setter checks no format, and an unparseable date is
		/// stored unchanged.
		/// </summary>
		public string xOrderDate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xOrderDate = value;
			}
		}
		public string xLoginName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xLoginName = value;
			}
		}
		public string xLoginPassword
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xLoginPassword = value;
			}
		}
		public string xCustomerComments
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xCustomerComments = value;
			}
		}
		public string xSalesRepComments
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xSalesRepComments = value;
			}
		}
		public string xEnteredDate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xEnteredDate = value;
			}
		}
		public string xResponseResult
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xResponseResult = value;
			}
		}
		public string xResponseError
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xResponseError = value;
			}
		}
		public string xResponseAVSCode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xResponseAVSCode = value;
			}
		}
		public string xResponseCVVCode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xResponseCVVCode = value;
			}
		}
		/// <summary>
		/// Not cross-checked against xGatewayRefNum, so the two can hold different reference
		/// numbers at the same time.
		/// </summary>
		public string xResponseRefNum
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xResponseRefNum = value;
			}
		}
		public string xErrorCode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xErrorCode = value;
			}
		}
		/// <summary>
		/// The network value and the network ID code are set separately. Neither is looked up from
		/// the other.
		/// </summary>
		public string xAuthNetwork
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xAuthNetwork = value;
			}
		}
		public string xAuthNetworkIDCode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xAuthNetworkIDCode = value;
			}
		}
		// Batch
		public string xBatchDate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xBatchDate = value;
			}
		}
		public string xBatchTime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xBatchTime = value;
			}
		}
		public string xClerk
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xClerk = value;
			}
		}
		/// <summary>
		/// Totals take whatever string is passed. Assigning xTotalCount "0" together with
		/// xTotalAmount "15.00" is accepted, because the two setters do not consult each other.
		/// </summary>
		public string xTotalAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xTotalAmount = value;
			}
		}
		public string xTotalCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xTotalCount = value;
			}
		}

		/// <summary>
		/// The processing-fee total and its count are stored apart from the per-transaction
		/// xProcessingFee. None of these three is built from the others.
		/// </summary>
		public string xTotalProcessingFeeAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xTotalProcessingFeeAmount = value;
			}
		}
		public string xTotalProcessingFeeCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xTotalProcessingFeeCount = value;
			}
		}
		public string xNetTotalAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xNetTotalAmount = value;
			}
		}
		public string xNetTotalCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xNetTotalCount = value;
			}
		}
		public string xSaleAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xSaleAmount = value;
			}
		}
		public string xSaleCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xSaleCount = value;
			}
		}
		public string xCreditAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xCreditAmount = value;
			}
		}
		public string xCreditCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xCreditCount = value;
			}
		}
		/// <summary>
		/// A combined figure stored separately from the per-brand sale and credit fields. It equals
		/// their sum only if a caller assigns that sum.
		/// </summary>
		public string xVisaMcDiscAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xVisaMcDiscAmount = value;
			}
		}
		public string xVisaMcDiscCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xVisaMcDiscCount = value;
			}
		}
		/// <summary>
		/// Not derived from the per-brand amounts. This value and each brand figure are assigned
		/// separately.
		/// </summary>
		public string xCreditCardAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xCreditCardAmount = value;
			}
		}
		public string xCreditCardCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xCreditCardCount = value;
			}
		}
		public string xEMVPinAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xEMVPinAmount = value;
			}
		}
		public string xEMVPinCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xEMVPinCount = value;
			}
		}
		public string xAchAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xAchAmount = value;
			}
		}
		public string xAchCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xAchCount = value;
			}
		}
		public string xDebitAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xDebitAmount = value;
			}
		}
		public string xDebitCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xDebitCount = value;
			}
		}
		/// <summary>
		/// Declared count-before-amount, unlike the neighboring pairs. The order of declaration has
		/// no effect, since every setter acts alone.
		/// </summary>
		public string xEBTCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xEBTCount = value;
			}
		}
		public string xEBTAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xEBTAmount = value;
			}
		}
		public string xAmexCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xAmexCount = value;
			}
		}
		public string xAmexAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xAmexAmount = value;
			}
		}
		/// <summary>
		/// Each brand group of four is filled by four separate calls. If one call is left out, that
		/// field stays null while the other three hold values.
		/// </summary>
		public string xVisaSaleCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xVisaSaleCount = value;
			}
		}
		public string xVisaSaleAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xVisaSaleAmount = value;
			}
		}
		public string xVisaCreditCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xVisaCreditCount = value;
			}
		}
		public string xVisaCreditAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xVisaCreditAmount = value;
			}
		}
		public string xVisaDSSaleCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xVisaDSSaleCount = value;
			}
		}
		public string xVisaDSSaleAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xVisaDSSaleAmount = value;
			}
		}
		public string xVisaDSCreditCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xVisaDSCreditCount = value;
			}
		}
		public string xVisaDSCreditAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xVisaDSCreditAmount = value;
			}
		}
		public string xMCSaleCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xMCSaleCount = value;
			}
		}
		public string xMCSaleAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xMCSaleAmount = value;
			}
		}
		public string xMCCreditCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xMCCreditCount = value;
			}
		}
		public string xMCCreditAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xMCCreditAmount = value;
			}
		}
		public string xDiscoverSaleCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xDiscoverSaleCount = value;
			}
		}
		public string xDiscoverSaleAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xDiscoverSaleAmount = value;
			}
		}
		public string xDiscoverCreditCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xDiscoverCreditCount = value;
			}
		}
		public string xDiscoverCreditAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xDiscoverCreditAmount = value;
			}
		}
		public string xDinersSaleCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xDinersSaleCount = value;
			}
		}
		public string xDinersSaleAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xDinersSaleAmount = value;
			}
		}
		public string xDinersCreditCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xDinersCreditCount = value;
			}
		}
		public string xDinersCreditAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xDinersCreditAmount = value;
			}
		}
		public string xAmexSaleCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xAmexSaleCount = value;
			}
		}
		public string xAmexSaleAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xAmexSaleAmount = value;
			}
		}
		public string xAmexCreditCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xAmexCreditCount = value;
			}
		}
		public string xAmexCreditAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xAmexCreditAmount = value;
			}
		}
		public string xEBTSaleCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xEBTSaleCount = value;
			}
		}
		public string xEBTSaleAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xEBTSaleAmount = value;
			}
		}
		public string xEBTCreditCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xEBTCreditCount = value;
			}
		}
		public string xEBTCreditAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xEBTCreditAmount = value;
			}
		}
		/// <summary>
		/// The eWIC sale and credit figures follow the same four-field pattern as the brand groups
		/// above. They are not folded into xTotalAmount.
		/// </summary>
		public string xEwicSaleCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xEwicSaleCount = value;
			}
		}
		public string xEwicSaleAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xEwicSaleAmount = value;
			}
		}
		public string xEwicCreditCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xEwicCreditCount = value;
			}
		}
		public string xEwicCreditAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xEwicCreditAmount = value;
			}
		}
		public string xEwicModifiedItems
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xEwicModifiedItems = value;
			}
		}
		public string xDebitSaleCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xDebitSaleCount = value;
			}
		}
		public string xDebitSaleAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xDebitSaleAmount = value;
			}
		}
		public string xDebitCreditCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xDebitCreditCount = value;
			}
		}
		public string xDebitCreditAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xDebitCreditAmount = value;
			}
		}
		/// <summary>
		/// Separate from xIsEMV. Storing EMV PIN totals does not set that flag, and setting the
		/// flag does not change these totals.
		/// </summary>
		public string xEMVPinSaleCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xEMVPinSaleCount = value;
			}
		}
		public string xEMVPinSaleAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xEMVPinSaleAmount = value;
			}
		}
		public string xEMVPinCreditCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xEMVPinCreditCount = value;
			}
		}
		public string xEMVPinCreditAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xEMVPinCreditAmount = value;
			}
		}
		public string xAchSaleCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xAchSaleCount = value;
			}
		}
		public string xAchSaleAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xAchSaleAmount = value;
			}
		}
		public string xAchCreditCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xAchCreditCount = value;
			}
		}
		/// <summary>
		/// The ACH sale and credit fields are independent of xAchAmount and xAchCount, which are
		/// set through their own accessors.
		/// </summary>
		public string xAchCreditAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xAchCreditAmount = value;
			}
		}
		// Other
		public string xGroupID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xGroupID = value;
			}
		}
		/// <summary>
		/// Group ID and member ID are separate strings. Neither setter checks the one against the
		/// other.
		/// </summary>
		public string xMemberID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xMemberID = value;
			}
		}
		public string xGiftRewardExp
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xGiftRewardExp = value;
			}
		}
		public string xGiftPin
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xGiftPin = value;
			}
		}
		/// <summary>
		/// Location and parent location are not linked. A parent can be set without a location, and
		/// both can hold the same value.
		/// </summary>
		public string xLocation
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xLocation = value;
			}
		}
		public string xParentLocation
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xParentLocation = value;
			}
		}
		/// <summary>
		/// Another count held as text, separate from batch counts such as xTotalCount.
		/// </summary>
		public string xTransactionCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xTransactionCount = value;
			}
		}
		public string xDigitalWalletType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xDigitalWalletType = value;
			}
		}
		public string x3dsResponseCode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_x3dsResponseCode = value;
			}
		}
		
		public string xCryptoStatus
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xCryptoStatus = value;
			}
		}

		public string xCryptoProcessingFee
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xCryptoProcessingFee = value;
			}
		}

		public string xCryptoNetworkFee
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xCryptoNetworkFee = value;
			}
		}

		public string xCryptoTransactionFee
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xCryptoTransactionFee = value;
			}
		}

		/// <summary>
		/// Like the other bools, it is false until assigned, so an unset value reads the same as an
		/// explicit false.
		/// </summary>
		public bool x3dsConsumerInteraction
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_x3dsConsumerInteraction = value;
			}
		}
		/// <summary>
		/// Declared next to xAdditionalAuthAmount but set independently. An amount can be stored
		/// without its reference number.
		/// </summary>
		public string xAdditionalRefnum
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xAdditionalRefnum = value;
			}
		}
		public string xAdditionalAuthAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xAdditionalAuthAmount = value;
			}
		}
		public string xTransferMerchantName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xTransferMerchantName = value;
			}
		}
		/// <summary>
		/// Any string is accepted. The setter does not compare it against a list of known values.
		/// </summary>
		public string xVersionApi
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xVersionApi = value;
			}
		}
		/// <summary>
		/// The xLegacy-prefixed setters share one pattern. Each assigns its own field and affects
		/// none of the others.
		/// </summary>
		public string xLegacyBelvilix_SID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xLegacyBelvilix_SID = value;
			}
		}
		public string xLegacyBelvilix_UID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xLegacyBelvilix_UID = value;
			}
		}
		public string xLegacyBelvilix_Client
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xLegacyBelvilix_Client = value;
			}
		}
		public string xLegacyBelvilix_Charge_Client
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xLegacyBelvilix_Charge_Client = value;
			}
		}
		public string xLegacyBelvilix_Submit
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xLegacyBelvilix_Submit = value;
			}
		}
		public string xLegacyBelvilix_Generate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xLegacyBelvilix_Generate = value;
			}
		}
		public string xLegacyBelvilix_Charge
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xLegacyBelvilix_Charge = value;
			}
		}
		/// <summary>
		/// _xLegacyBelvilix_Client, _xLegacyBelvilix_ClientID, _xLegacyBelvilix_Client_Type and
		/// _xLegacyBelvilix_CType are four distinct fields. Setting one never fills another.
		/// </summary>
		public string xLegacyBelvilix_ClientID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xLegacyBelvilix_ClientID = value;
			}
		}
		public string xLegacyBelvilix_Client_Type
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xLegacyBelvilix_Client_Type = value;
			}
		}
		public string xLegacyBelvilix_CType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xLegacyBelvilix_CType = value;
			}
		}
		public string xLegacyBelvilix_Record_External_Transaction
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xLegacyBelvilix_Record_External_Transaction = value;
			}
		}
		/// <summary>
		/// Like every accessor above it, this one assigns and returns. It raises no event and has
		/// no other side effect.
		/// </summary>
		public string xLegacyBelvilix_Auto_Request
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xLegacyBelvilix_Auto_Request = value;
			}
		}
		#endregion
	}
}
