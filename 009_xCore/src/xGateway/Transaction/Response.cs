/*
 * Holds one gateway transaction reply as typed fields, filled from a raw byte reply, from an
 * already parsed ymwDictionary, from another Response, or from an exception. The byte and
 * dictionary constructors keep the whole parsed dictionary in AdditionalParameters, turn an
 * xErrorCode of exactly "1" into null, and pull the five receipt sections out of the dictionary's
 * line lists. Most values can only be set from outside, and the Set... helpers patch a response
 * after the exchange: the CVM from EMV state, the transaction mode from the request's EBT and
 * capture settings, and a masked card number from the request's account number. Receipt text and
 * the EBTW list views are getters that rebuild their result from the stored fields on every read.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace xCore.xGateway.Transaction
{
    public partial class Response : IymwDictionary
    {
        /// <summary>
        /// Holds the full parsed dictionary from the byte and ymwDictionary constructors, so keys
        /// with no field of their own stay reachable. The copy constructor gives it a new empty
        /// ymwDictionary instead of sharing the source's. The default and exception constructors
        /// leave it null.
        /// </summary>
        private ymwDictionary _AdditionalParameters;
        public ymwDictionary AdditionalParameters
        {
            // Assigning a new dictionary swaps the reference only. The typed fields parsed from
            // the earlier dictionary are not read again and keep their values.
            [MethodImpl(MethodImplOptions.NoInlining)] get => _AdditionalParameters;
            [MethodImpl(MethodImplOptions.NoInlining)] set => _AdditionalParameters = value;
        }

        /// <summary>
        /// Among the constructors in this file, only the copy constructor assigns it. The byte and
        /// dictionary paths leave it at the enum's default value.
        /// </summary>
        private ymwDictionary.EnumListTypes _ListType;
        public ymwDictionary.EnumListTypes ListType
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => _ListType;
            [MethodImpl(MethodImplOptions.NoInlining)] set => _ListType = value;
        }

        /// <summary>
        /// In the byte constructor this is null when the reply has no xResult key, because that
        /// lookup falls back to null explicitly rather than to an empty string.
        /// SetExceptionResponse overwrites it with ymwTextEnums.ToytCommunicationError.
        /// </summary>
        private string _xResult;
        public string xResult
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => _xResult;
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xResult = value;
        }

        /// <summary>
        /// The byte constructor may replace the received status with ymwTextEnums.xtException (see
        /// the check there). The dictionary constructor stores whatever xGetStringCI returns,
        /// unchanged.
        /// </summary>
        private string _xStatus;
        public string xStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => _xStatus;
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xStatus = value;
        }

        /// <summary>
        /// The byte constructor assigns this only when the reply has an xError key, so otherwise it
        /// stays null. SetExceptionResponse and SetTransactionMode compose their own text here.
        /// </summary>
        private string _xError;
        public string xError
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => _xError;
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xError = value;
        }

        /// <summary>
        /// Both parsing constructors turn a received value of exactly "1" into null, so callers see
        /// null rather than "1". SetTransactionMode turns "E055" into "E000".
        /// </summary>
        private string _xErrorCode;
        public string xErrorCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => _xErrorCode;
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xErrorCode = value;
        }

        private string _xAuthCode;
        public string xAuthCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => _xAuthCode;
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xAuthCode = value;
        }

        /// <summary>
        /// Setter only. Besides the constructors, SetCommand writes it, and the copy constructor
        /// reads the backing field directly.
        /// </summary>
        private string _xCommand;
        public string xCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xCommand = value;
        }

        /// <summary>
        /// Kept as the text received, with no numeric parsing. SetAuthAmount overwrites it.
        /// </summary>
        private string _xAuthAmount;
        public string xAuthAmount
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xAuthAmount = value;
        }

        private string _xRefNum;
        public string xRefNum
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => _xRefNum;
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xRefNum = value;
        }

        private string _xExternalRequestId;
        public string xExternalRequestId
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xExternalRequestId = value;
        }

        private string _xRefNumCurrent;
        public string xRefNumCurrent
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xRefNumCurrent = value;
        }

        /// <summary>
        /// The byte constructor reads boolean flags like this one with Convert.ToBoolean and a
        /// fallback of false. A missing key therefore gives false, while a string other than true
        /// or false (in any letter case) throws FormatException.
        /// </summary>
        private bool _xIsDuplicate;
        public bool xIsDuplicate
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xIsDuplicate = value;
        }

        private string _xToken;
        public string xToken
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xToken = value;
        }

        private string _xBatch;
        public string xBatch
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xBatch = value;
        }

        private string _xMID;
        public string xMID
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xMID = value;
        }

        private string _xTID;
        public string xTID
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xTID = value;
        }

        private string _xAvsResult;
        public string xAvsResult
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xAvsResult = value;
        }

        private string _xAvsResultCode;
        public string xAvsResultCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xAvsResultCode = value;
        }

        private string _xPhoneVerificationResultCode;
        public string xPhoneVerificationResultCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xPhoneVerificationResultCode = value;
        }

        private string _xPhoneVerificationResult;
        public string xPhoneVerificationResult
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xPhoneVerificationResult = value;
        }

        private string _xEmailVerificationResultCode;
        public string xEmailVerificationResultCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xEmailVerificationResultCode = value;
        }

        private string _xEmailVerificationResult;
        public string xEmailVerificationResult
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xEmailVerificationResult = value;
        }

        private string _xNameVerificationResultCode;
        public string xNameVerificationResultCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xNameVerificationResultCode = value;
        }

        private string _xNameVerificationResult;
        public string xNameVerificationResult
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xNameVerificationResult = value;
        }

        private string _xCvvResult;
        public string xCvvResult
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xCvvResult = value;
        }

        private string _xCvvResultCode;
        public string xCvvResultCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xCvvResultCode = value;
        }

        /// <summary>
        /// SetMaskedCardNumber fills this only while both this field and _xMaskedAccountNumber are
        /// still null.
        /// </summary>
        private string _xMaskedCardNumber;
        public string xMaskedCardNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xMaskedCardNumber = value;
        }

        /// <summary>
        /// The parsing constructors and the copy constructor write this through its setter rather
        /// than the field. The setter only assigns, so the effect is the same.
        /// </summary>
        private string _xEncryptedPayload;
        public string xEncryptedPayload
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xEncryptedPayload = value;
        }

        private string _xMaskedAccountNumber;
        public string xMaskedAccountNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xMaskedAccountNumber = value;
        }

        private string _xName;
        public string xName
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xName = value;
        }

        private string _xRemainingBalance;
        public string xRemainingBalance
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xRemainingBalance = value;
        }

        private string _xRemainingBalanceEBTFS;
        public string xRemainingBalanceEBTFS
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xRemainingBalanceEBTFS = value;
        }

        private string _xRemainingBalanceEBTCB;
        public string xRemainingBalanceEBTCB
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xRemainingBalanceEBTCB = value;
        }

        /// <summary>
        /// Holds the EBTW balance list as serialized text. The getters in the responses region
        /// parse it again on each read.
        /// </summary>
        private string _xRemainingBalanceEBTW;
        public string xRemainingBalanceEBTW
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xRemainingBalanceEBTW = value;
        }

        /// <summary>
        /// Stored as text like the EBTW balance, and exposed through the same family of derived
        /// getters below.
        /// </summary>
        private string _xModifiedItemsEBTW;
        public string xModifiedItemsEBTW
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xModifiedItemsEBTW = value;
        }

        private string _xPlatformName;
        public string xPlatformName
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xPlatformName = value;
        }

        private bool _xCardOnFile;
        public bool xCardOnFile
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xCardOnFile = value;
        }

        private bool _xIsSplitCapturable;
        public bool xIsSplitCapturable
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xIsSplitCapturable = value;
        }

        private string _xDuplicateAuthCode;
        public string xDuplicateAuthCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xDuplicateAuthCode = value;
        }

        private string _xDuplicateRefnum;
        public string xDuplicateRefnum
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xDuplicateRefnum = value;
        }

        private string _xPaymentAccountReference;
        public string xPaymentAccountReference
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xPaymentAccountReference = value;
        }

        private bool _xFailedToConnect;
        public bool xFailedToConnect
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xFailedToConnect = value;
        }

        private string _xPaymentID;
        public string xPaymentID
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xPaymentID = value;
        }

        private string _xIssuerResponseCode;
        public string xIssuerResponseCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xIssuerResponseCode = value;
        }

#region responses
        /// <summary>
        /// Each of these getters passes the stored string to a ymwLists converter, so the table,
        /// view, JSON, XML, CSV or XDocument is rebuilt on every access. Changes made to a returned
        /// table or document cannot reach the string field, which the getter only reads.
        /// </summary>
        [xNonSerialized]
        public DataTable xRemainingBalanceEBTW_DataTable
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => ymwLists.GetDataTable(_xRemainingBalanceEBTW);
        }

        [xNonSerialized]
        public DataView xRemainingBalanceEBTW_DataView
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => ymwLists.GetDataView(_xRemainingBalanceEBTW);
        }

        [xNonSerialized]
        public string xRemainingBalanceEBTW_JSON
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => ymwLists.GetJson(_xRemainingBalanceEBTW);
        }

        [xNonSerialized]
        public XDocument xRemainingBalanceEBTW_XDocument
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => ymwLists.GetXDocument(_xRemainingBalanceEBTW);
        }

        [xNonSerialized]
        public string xRemainingBalanceEBTW_XML
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => ymwLists.GetXml(_xRemainingBalanceEBTW);
        }

        [xNonSerialized]
        public string xRemainingBalanceEBTW_CSV
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => ymwLists.GetCsv(_xRemainingBalanceEBTW);
        }

        /// <summary>
        /// Same conversions as the balance views above, applied to _xModifiedItemsEBTW instead.
        /// </summary>
        [xNonSerialized]
        public DataTable xModifiedItemsEBTW_DataTable
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => ymwLists.GetDataTable(_xModifiedItemsEBTW);
        }

        [xNonSerialized]
        public DataView xModifiedItemsEBTW_Dataview
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => ymwLists.GetDataView(_xModifiedItemsEBTW);
        }

        [xNonSerialized]
        public string xModifiedItemsEBTW_JSON
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => ymwLists.GetJson(_xModifiedItemsEBTW);
        }

        [xNonSerialized]
        public XDocument xModifiedItemsEBTW_XDocument
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => ymwLists.GetXDocument(_xModifiedItemsEBTW);
        }

        [xNonSerialized]
        public string xModifiedItemsEBTW_XML
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => ymwLists.GetXml(_xModifiedItemsEBTW);
        }

        [xNonSerialized]
        public string xModifiedItemsEBTW_CSV
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => ymwLists.GetCsv(_xModifiedItemsEBTW);
        }
#endregion

        private string _xBenefitExpEBTW;
        public string xBenefitExpEBTW
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xBenefitExpEBTW = value;
        }

        /// <summary>
        /// A missing key gives 0 in the byte constructor. SetConvenienceFee overwrites the value
        /// after parsing.
        /// </summary>
        private decimal _xConvenienceFee;
        public decimal xConvenienceFee
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xConvenienceFee = value;
        }

        private decimal _xCashbackAmount;
        public decimal xCashbackAmount
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xCashbackAmount = value;
        }

        /// <summary>
        /// A missing key gives 0. SetTip replaces the value afterwards, even with 0.
        /// </summary>
        private decimal _xTip;
        public decimal xTip
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xTip = value;
        }

        /// <summary>
        /// Written through its setter by all three copying constructors. xSignature_Save and
        /// xSignature_Upload pass this field on as it is.
        /// </summary>
        private string _xSignature;
        public string xSignature
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xSignature = value;
        }

        /// <summary>
        /// Both parsing constructors read it from the response key spelled xSignaturerRequired, the
        /// same spelling as the obsolete getter below.
        /// </summary>
        private bool _xSignatureRequired;
        public bool xSignatureRequired
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xSignatureRequired = value;
        }

        /// <summary>
        /// Read-only alias that returns _xSignatureRequired. Marked xNonSerialized, like the other
        /// derived getters in this class.
        /// </summary>
        [xNonSerialized][Obsolete("Use xSignatureRequired")]
        public bool xSignaturerRequired
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => _xSignatureRequired;
        }

        private string _xActivationStatus;
        public string xActivationStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xActivationStatus = value;
        }

        private bool _xIsDebit;
        public bool xIsDebit
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xIsDebit = value;
        }

        private bool _xIsSwiped;
        public bool xIsSwiped
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xIsSwiped = value;
        }

        private bool _xIsGift;
        public bool xIsGift
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xIsGift = value;
        }

        /// <summary>
        /// SetCVM writes this first and then tests the field. Its CVM choice therefore follows the
        /// isEmv argument, not any value parsed from the reply.
        /// </summary>
        private bool _xIsEMV;
        public bool xIsEMV
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xIsEMV = value;
        }

        private string _xExp;
        public string xExp
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xExp = value;
        }

        private string _xInvoice;
        public string xInvoice
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xInvoice = value;
        }

        private string _xInternalID;
        public string xInternalID
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xInternalID = value;
        }

        private string _xEMVResponseData;
        public string xEMVResponseData
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xEMVResponseData = value;
        }

        /// <summary>
        /// SetTransactionMode appends to this value instead of replacing it, so a mode parsed from
        /// the reply, or set from an EBT code, stays at the front.
        /// </summary>
        private string _xTransactionMode;
        public string xTransactionMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xTransactionMode = value;
        }

        /// <summary>
        /// The byte constructor reads this with Convert.ToInt32 and a fallback of 0. Non-numeric
        /// text throws FormatException, and a number outside the int range throws
        /// OverflowException. xFraudStatus is read the same way.
        /// </summary>
        private int _xNextIndex;
        public int xNextIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xNextIndex = value;
        }

        private string _xResponseCode;
        public string xResponseCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xResponseCode = value;
        }

        private string _xReportData;
        public string xReportData
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xReportData = value;
        }

        private string _xCardType;
        public string xCardType
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xCardType = value;
        }

        private bool _xReceiptPrinted;
        public bool xReceiptPrinted
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xReceiptPrinted = value;
        }

        private string _xDeviceData;
        public string xDeviceData
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xDeviceData = value;
        }

        private string _xDeviceDataType;
        public string xDeviceDataType
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xDeviceDataType = value;
        }

        private string _xEntryMethod;
        public string xEntryMethod
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xEntryMethod = value;
        }

        private bool _xIsUpdatedCard;
        public bool xIsUpdatedCard
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xIsUpdatedCard = value;
        }

        private string _xTestCase;
        public string xTestCase
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xTestCase = value;
        }

        private int _xFraudStatus;
        public int xFraudStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xFraudStatus = value;
        }

        private string _xCardSource;
        public string xCardSource
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xCardSource = value;
        }

        private string _xECI;
        public string xECI
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xECI = value;
        }

        private string _xCAVV;
        public string xCAVV
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xCAVV = value;
        }

        private string _x3DSID;
        public string x3DSID
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _x3DSID = value;
        }

        private string _x3dsXid;
        public string x3dsXid
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _x3dsXid = value;
        }

        private string _xACSUrl;
        public string xACSUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xACSUrl = value;
        }

        private string _xPAReq;
        public string xPAReq
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xPAReq = value;
        }

        private string _x3DSEnrolled;
        public string x3DSEnrolled
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _x3DSEnrolled = value;
        }

        private string _xSignatureVerification;
        public string xSignatureVerification
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xSignatureVerification = value;
        }

        private string _x3DSStatus;
        public string x3DSStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _x3DSStatus = value;
        }

        private bool _x3DSEnabled;
        public bool x3DSEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _x3DSEnabled = value;
        }

        private string _xAccuID;
        public string xAccuID
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xAccuID = value;
        }

        private string _xPinPadURL;
        public string xPinPadURL
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xPinPadURL = value;
        }

        private string _xEbtOnlineResponseCode;
        public string xEbtOnlineResponseCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xEbtOnlineResponseCode = value;
        }

        private string _xEbtOnlineErrorCode;
        public string xEbtOnlineErrorCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xEbtOnlineErrorCode = value;
        }

        private string _xEbtOnlineErrorMessage;
        public string xEbtOnlineErrorMessage
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xEbtOnlineErrorMessage = value;
        }

        private string _xGenKey;
        public string xGenKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xGenKey = value;
        }

        /// <summary>
        /// Holds the CVM as the string produced by EnumCVM.ToxValue. Both parsing constructors
        /// store the received xCVM text straight into this field, bypassing the mapping in the
        /// setter below.
        /// </summary>
        private string _xCVM;
        [xNonSerialized]
        public string xCVM
        {
            // Accepts only the ToString text of the BR_NOCVM, BR_SIGN and BR_PIN flags and stores
            // the matching EnumCVM value via ToxValue; for example, the text of BR_SIGN becomes
            // EnumCVM.Signature.ToxValue(). Comparison is exact and case-sensitive. Any other
            // string, null included, leaves _xCVM unchanged without an error.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (value == xEMV.BR_EMV_CVM_TYPE_FLAGS.BR_NOCVM.ToString())
                {
                    _xCVM = xEMV.EnumCVM.NoSignatureRequired.ToxValue();
                }
                else if (value == xEMV.BR_EMV_CVM_TYPE_FLAGS.BR_SIGN.ToString())
                {
                    _xCVM = xEMV.EnumCVM.Signature.ToxValue();
                }
                else if (value == xEMV.BR_EMV_CVM_TYPE_FLAGS.BR_PIN.ToString())
                {
                    _xCVM = xEMV.EnumCVM.VerifiedByPin.ToxValue();
                }
            }
        }
        /// <summary>
        /// Typed alternative to xCVM. It stores value.ToxValue() directly, so it accepts every
        /// EnumCVM member, not just the three that the string setter maps.
        /// </summary>
        [xEnumAsString]
        public xEMV.EnumCVM CVM
        {
            [MethodImpl(MethodImplOptions.NoInlining)] set => _xCVM = value.ToxValue();
        }
        
        /// <summary>
        /// The receipt section fields hold ymwDictionaryLines. In this file they are written
        /// through the underscore-prefixed setters and read back only as joined text by the
        /// matching x... getters.
        /// </summary>
        private ymwDictionaryLines __ReceiptHeader;
        [xNonSerialized]
        public ymwDictionaryLines _ReceiptHeader
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => __ReceiptHeader = value;
        }

        [xNonSerialized]
        public string xReceiptHeader
        {
            // Joins the header lines with a line feed via xToString. The field is read on every
            // call, so a later assignment through _ReceiptHeader shows up at once.
            [MethodImpl(MethodImplOptions.NoInlining)] get => __ReceiptHeader.xToString("\x0a");
        }

        private ymwDictionaryLines __ReceiptBody1;
        [xNonSerialized]
        public ymwDictionaryLines _ReceiptBody1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => __ReceiptBody1 = value;
        }

        [xNonSerialized]
        public string xReceiptBody1
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => __ReceiptBody1.xToString("\x0a");
        }

        private ymwDictionaryLines __ReceiptBody2_CVM;
        [xNonSerialized]
        public ymwDictionaryLines _ReceiptBody2_CVM
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => __ReceiptBody2_CVM = value;
        }

        [xNonSerialized]
        public string xReceiptBody2_CVM
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => __ReceiptBody2_CVM.xToString("\x0a");
        }

        private ymwDictionaryLines __ReceiptBody3;
        [xNonSerialized]
        public ymwDictionaryLines _ReceiptBody3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => __ReceiptBody3 = value;
        }

        [xNonSerialized]
        public string xReceiptBody3
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => __ReceiptBody3.xToString("\x0a");
        }

        private ymwDictionaryLines __ReceiptFooter;
        [xNonSerialized]
        public ymwDictionaryLines _ReceiptFooter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => __ReceiptFooter = value;
        }

        /// <summary>
        /// The merchant and customer footers both render __ReceiptFooter with the same separator,
        /// so the two getters always return equal text.
        /// </summary>
        [xNonSerialized]
        public string xReceiptFooterMerchant
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => __ReceiptFooter.xToString("\x0a");
        }

        [xNonSerialized]
        public string xReceiptFooterCustomer
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => __ReceiptFooter.xToString("\x0a");
        }

        /// <summary>
        /// Leaves every field at its default, with AdditionalParameters null, for callers that fill
        /// the response through setters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Response()
        {
        }

        /// <summary>
        /// Parses a raw reply with ToymwDictionary and copies each known key into its field. String
        /// keys are requested with "" as the fallback and cast with as string, so a non-string
        /// value under a key becomes null instead of throwing. Booleans, ints and decimals go
        /// through Convert and can throw on malformed text. Receipt sections are taken from the
        /// dictionary's line lists at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Response(byte[] response)
        {
            // The presence checks for xResult, xStatus, xError and xErrorCode use this object's
            // IymwDictionary view, which is called after _AdditionalParameters is set. The values
            // themselves are read from the parsed dictionary. A ContainsKeyCI result above -1
            // counts as found.
            IymwDictionary dictionary = this;
            ymwDictionary responseDictionary = response.ToymwDictionary();
            ymwDictionary dictionaryProperty = responseDictionary;
            _AdditionalParameters = responseDictionary;

            // Indexes DictionaryCombined with the stored key returned by xGetKeyCI, then calls
            // ToString on the entry. An absent key gives null here, not an empty string.
            string xResult = dictionary.ContainsKeyCI("xResult") > -1
                ? dictionaryProperty.DictionaryCombined[dictionaryProperty.xGetKeyCI("xResult", false)].ToString()
                : null;
            _xResult = xResult;

            // A missing xStatus key counts as ymwTextEnums.xtException rather than null.
            string xStatus = dictionary.ContainsKeyCI("xStatus") > -1
                ? dictionaryProperty.DictionaryCombined[dictionaryProperty.xGetKeyCI("xStatus", false)].ToString()
                : ymwTextEnums.xtException;

            // A status equal to ToytString is turned into xtException unless xResult equals
            // ToytCommunicationList. If xResult is null, the != test holds and the status is
            // replaced.
            if (xStatus == ymwTextEnums.ToytString && xResult != ymwTextEnums.ToytCommunicationList)
            {
                _xStatus = ymwTextEnums.xtException;
            }
            else
            {
                _xStatus = xStatus;
            }
            if (dictionary.ContainsKeyCI("xError") > -1)
            {
                _xError = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xError", false, "") as string;
            }

            if (dictionary.ContainsKeyCI("xErrorCode") > -1)
            {
                _xErrorCode = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xErrorCode", false, "") as string;
            }
            // Only a code of exactly "1" is cleared to null. Any other value, such as "01" or "
            // 1", is kept.
            if (_xErrorCode == "1")
            {
                _xErrorCode = null;
            }

            _xAuthCode = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xAuthCode", false, "") as string;
            _xCommand = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xCommand", false, "") as string;
            _xAuthAmount = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xAuthAmount", false, "") as string;
            _xRefNum = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xRefNum", false, "") as string;
            _xExternalRequestId = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xExternalRequestId", false, "") as string;
            _xRefNumCurrent = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xRefNumCurrent", false, "") as string;
            // The fallback here is the boolean false rather than "". Without the key,
            // Convert.ToBoolean receives false and the flag stays false.
            _xIsDuplicate = Convert.ToBoolean(ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xIsDuplicate", false, false));
            _xToken = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xToken", false, "") as string;
            _xBatch = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xBatch", false, "") as string;
            _xMID = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xMID", false, "") as string;
            _xTID = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xTID", false, "") as string;
            _xAvsResult = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xAvsResult", false, "") as string;
            _xAvsResultCode = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xAvsResultCode", false, "") as string;
            _xPhoneVerificationResultCode = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xPhoneVerificationResultCode", false, "") as string;
            _xPhoneVerificationResult = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xPhoneVerificationResult", false, "") as string;
            _xEmailVerificationResultCode = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xEmailVerificationResultCode", false, "") as string;
            _xEmailVerificationResult = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xEmailVerificationResult", false, "") as string;
            _xNameVerificationResultCode = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xNameVerificationResultCode", false, "") as string;
            _xNameVerificationResult = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xNameVerificationResult", false, "") as string;
            _xCvvResult = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xCvvResult", false, "") as string;
            _xCvvResultCode = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xCvvResultCode", false, "") as string;
            _xMaskedCardNumber = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xMaskedCardNumber", false, "") as string;
            // Goes through the setter while the neighbouring lines write fields directly. Both
            // paths end with the same assignment.
            this.xEncryptedPayload = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xEncryptedPayload", false, "") as string;
            _xMaskedAccountNumber = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xMaskedAccountNumber", false, "") as string;
            _xName = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xName", false, "") as string;
            _xRemainingBalance = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xRemainingBalance", false, "") as string;
            _xRemainingBalanceEBTFS = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xRemainingBalanceEBTFS", false, "") as string;
            _xRemainingBalanceEBTCB = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xRemainingBalanceEBTCB", false, "") as string;
            _xRemainingBalanceEBTW = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xRemainingBalanceEBTW", false, "") as string;
            _xModifiedItemsEBTW = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xModifiedItemsEBTW", false, "") as string;
            _xPlatformName = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xPlatformName", false, "") as string;
            _xCardOnFile = Convert.ToBoolean(ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xCardOnFile", false, false));
            _xIsSplitCapturable = Convert.ToBoolean(ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xIsSplitCapturable", false, false));
            _xDuplicateAuthCode = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xDuplicateAuthCode", false, "") as string;
            _xDuplicateRefnum = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xDuplicateRefnum", false, "") as string;
            _xPaymentAccountReference = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xPaymentAccountReference", false, "") as string;
            _xFailedToConnect = Convert.ToBoolean(ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xFailedToConnect", false, false));
            _xPaymentID = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xPaymentID", false, "") as string;
            _xIssuerResponseCode = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xIssuerResponseCode", false, "") as string;
            _xBenefitExpEBTW = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xBenefitExpEBTW", false, "") as string;
            // Amount keys pass through Convert.ToDecimal with the invariant culture, so a value
            // such as "1.50" reads the same under any thread culture. A non-numeric value throws
            // FormatException.
            _xConvenienceFee = Convert.ToDecimal(ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xConvenienceFee", false, 0), CultureInfo.InvariantCulture);
            _xCashbackAmount = Convert.ToDecimal(ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xCashbackAmount", false, 0), CultureInfo.InvariantCulture);
            _xTip = Convert.ToDecimal(ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xTip", false, 0), CultureInfo.InvariantCulture);
            this.xSignature = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xSignature", false, "") as string;
            // The key read here is spelled xSignaturerRequired, matching the dictionary
            // constructor. The value lands in _xSignatureRequired.
            _xSignatureRequired = Convert.ToBoolean(ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xSignaturerRequired", false, false));
            _xActivationStatus = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xActivationStatus", false, "") as string;
            _xIsDebit = Convert.ToBoolean(ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xIsDebit", false, false));
            _xIsSwiped = Convert.ToBoolean(ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xIsSwiped", false, false));
            _xIsGift = Convert.ToBoolean(ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xIsGift", false, false));
            _xIsEMV = Convert.ToBoolean(ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xIsEMV", false, false));
            _xExp = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xExp", false, "") as string;
            _xInvoice = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xInvoice", false, "") as string;
            _xInternalID = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xInternalID", false, "") as string;
            _xEMVResponseData = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xEMVResponseData", false, "") as string;
            _xTransactionMode = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xTransactionMode", false, "") as string;
            // Convert.ToInt32 on a string uses the current culture. A value such as "3" gives 3,
            // and a missing key gives the fallback 0.
            _xNextIndex = Convert.ToInt32(ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xNextIndex", false, 0));
            _xResponseCode = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xResponseCode", false, "") as string;
            _xReportData = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xReportData", false, "") as string;
            _xCardType = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xCardType", false, "") as string;
            _xReceiptPrinted = Convert.ToBoolean(ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xReceiptPrinted", false, false));
            _xDeviceData = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xDeviceData", false, "") as string;
            _xDeviceDataType = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xDeviceDataType", false, "") as string;
            _xEntryMethod = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xEntryMethod", false, "") as string;
            _xIsUpdatedCard = Convert.ToBoolean(ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xIsUpdatedCard", false, false));
            _xTestCase = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xTestCase", false, "") as string;
            _xFraudStatus = Convert.ToInt32(ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xFraudStatus", false, 0));
            _xCardSource = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xCardSource", false, "") as string;
            _xECI = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xECI", false, "") as string;
            _xCAVV = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xCAVV", false, "") as string;
            _x3DSID = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "x3DSID", false, "") as string;
            _x3dsXid = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "x3dsXid", false, "") as string;
            _xACSUrl = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xACSUrl", false, "") as string;
            _xPAReq = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xPAReq", false, "") as string;
            _x3DSEnrolled = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "x3DSEnrolled", false, "") as string;
            _xSignatureVerification = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xSignatureVerification", false, "") as string;
            _x3DSStatus = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "x3DSStatus", false, "") as string;
            _x3DSEnabled = Convert.ToBoolean(ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "x3DSEnabled", false, false));
            _xAccuID = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xAccuID", false, "") as string;
            _xPinPadURL = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xPinPadURL", false, "") as string;
            _xEbtOnlineResponseCode = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xEbtOnlineResponseCode", false, "") as string;
            _xEbtOnlineErrorCode = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xEbtOnlineErrorCode", false, "") as string;
            _xEbtOnlineErrorMessage = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xEbtOnlineErrorMessage", false, "") as string;
            _xGenKey = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xGenKey", false, "") as string;
            // Stored raw instead of through the xCVM setter, so gateway text outside the three
            // mapped flag names is kept.
            _xCVM = ymwLists.GetProperty(ymwDictionaryKeyTypes.StringCombined, dictionaryProperty, "xCVM", false, "") as string;

            // Header and Body1 test for the key on _AdditionalParameters, while the later sections
            // test on dictionaryProperty. Both refer to the same parsed dictionary, so the checks
            // agree. A missing section leaves its receipt field null.
            ymwDictionaryLineList receiptLineListHeader = _AdditionalParameters.DictionaryLines.DictionaryLineLists.DictionaryLineListsKey.ContainsKey("xReceiptHeader")?dictionaryProperty.DictionaryLines.DictionaryLineLists.DictionaryLineListsKey["xReceiptHeader"]:null;
            // Keeps only the list's DictionaryLines. The null-conditional yields null when the
            // section was not found.
            _ReceiptHeader = receiptLineListHeader?.DictionaryLines;

            ymwDictionaryLineList receiptLineListBody1 = _AdditionalParameters.DictionaryLines.DictionaryLineLists.DictionaryLineListsKey.ContainsKey("xReceiptBody1")?dictionaryProperty.DictionaryLines.DictionaryLineLists.DictionaryLineListsKey["xReceiptBody1"]:null;
            _ReceiptBody1 = receiptLineListBody1?.DictionaryLines;

            ymwDictionaryLineList receiptLineListBody2CVM = dictionaryProperty.DictionaryLines.DictionaryLineLists.DictionaryLineListsKey.ContainsKey("xReceiptBody2_CVM")?dictionaryProperty.DictionaryLines.DictionaryLineLists.DictionaryLineListsKey["xReceiptBody2_CVM"]:null;
            _ReceiptBody2_CVM = receiptLineListBody2CVM?.DictionaryLines;

            ymwDictionaryLineList receiptLineListBody3 = dictionaryProperty.DictionaryLines.DictionaryLineLists.DictionaryLineListsKey.ContainsKey("xReceiptBody3")?dictionaryProperty.DictionaryLines.DictionaryLineLists.DictionaryLineListsKey["xReceiptBody3"]:null;
            _ReceiptBody3 = receiptLineListBody3?.DictionaryLines;

            ymwDictionaryLineList receiptLineListFotter = dictionaryProperty.DictionaryLines.DictionaryLineLists.DictionaryLineListsKey.ContainsKey("xReceiptFooter")?dictionaryProperty.DictionaryLines.DictionaryLineLists.DictionaryLineListsKey["xReceiptFooter"]:null;
            _ReceiptFooter = receiptLineListFotter?.DictionaryLines;

            // Clears only the local variable and the parameter copy. The caller's array and
            // _AdditionalParameters still hold their references.
            dictionaryProperty = null;
            response = null;
        }

        /// <summary>
        /// Fills the same fields from an already parsed dictionary through the xGet...CI helpers,
        /// so defaults for missing keys come from those helpers. There is no xStatus rewrite here,
        /// unlike the byte path. The dictionary instance itself, not a copy, becomes
        /// AdditionalParameters, so later changes to it are visible through that property.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Response(ymwDictionary response)
        {
            ymwDictionary dictionary =  response;

            _AdditionalParameters = response;

            _xResult = dictionary.xGetStringCI("xResult");
            _xStatus = dictionary.xGetStringCI("xStatus");
            _xError = dictionary.xGetStringCI("xError");
            _xErrorCode = dictionary.xGetStringCI("xErrorCode");
            // Same "1"-to-null rule as the byte constructor, so both paths expose error codes the
            // same way.
            if (_xErrorCode == "1")
            {
                _xErrorCode = null;
            }
            _xAuthCode = dictionary.xGetStringCI("xAuthCode");
            _xCommand = dictionary.xGetStringCI("xCommand");
            _xAuthAmount = dictionary.xGetStringCI("xAuthAmount");
            _xRefNum = dictionary.xGetStringCI("xRefNum");
            _xExternalRequestId = dictionary.xGetStringCI("xExternalRequestId");
            _xRefNumCurrent = dictionary.xGetStringCI("xRefNumCurrent");
            _xIsDuplicate = dictionary.xGetBooleanCI("xIsDuplicate");
            _xToken = dictionary.xGetStringCI("xToken");
            _xBatch = dictionary.xGetStringCI("xBatch");
            _xMID = dictionary.xGetStringCI("xMID");
            _xTID = dictionary.xGetStringCI("xTID");
            _xAvsResult = dictionary.xGetStringCI("xAvsResult");
            _xAvsResultCode = dictionary.xGetStringCI("xAvsResultCode");
            _xPhoneVerificationResultCode = dictionary.xGetStringCI("xPhoneVerificationResultCode");
            _xPhoneVerificationResult = dictionary.xGetStringCI("xPhoneVerificationResult");
            _xEmailVerificationResultCode = dictionary.xGetStringCI("xEmailVerificationResultCode");
            _xEmailVerificationResult = dictionary.xGetStringCI("xEmailVerificationResult");
            _xNameVerificationResultCode = dictionary.xGetStringCI("xNameVerificationResultCode");
            _xNameVerificationResult = dictionary.xGetStringCI("xNameVerificationResult");
            _xCvvResult = dictionary.xGetStringCI("xCvvResult");
            _xCvvResultCode = dictionary.xGetStringCI("xCvvResultCode");
            _xMaskedCardNumber = dictionary.xGetStringCI("xMaskedCardNumber");
            // From here on, most values go through the public setters. Each one only assigns its
            // field, so the result matches direct field writes.
            this.xEncryptedPayload = dictionary.xGetStringCI("xEncryptedPayload");
            this.xMaskedAccountNumber = dictionary.xGetStringCI("xMaskedAccountNumber");
            this.xName = dictionary.xGetStringCI("xName");
            this.xRemainingBalance = dictionary.xGetStringCI("xRemainingBalance");
            this.xRemainingBalanceEBTFS = dictionary.xGetStringCI("xRemainingBalanceEBTFS");
            this.xRemainingBalanceEBTCB = dictionary.xGetStringCI("xRemainingBalanceEBTCB");
            this.xRemainingBalanceEBTW = dictionary.xGetStringCI("xRemainingBalanceEBTW");
            this.xModifiedItemsEBTW = dictionary.xGetStringCI("xModifiedItemsEBTW");
            this.xPlatformName = dictionary.xGetStringCI("xPlatformName");
            this.xCardOnFile = dictionary.xGetBooleanCI("xCardOnFile");
            this.xIsSplitCapturable = dictionary.xGetBooleanCI("xIsSplitCapturable");
            this.xDuplicateAuthCode = dictionary.xGetStringCI("xDuplicateAuthCode");
            this.xDuplicateRefnum = dictionary.xGetStringCI("xDuplicateRefnum");
            this.xPaymentAccountReference = dictionary.xGetStringCI("xPaymentAccountReference");
            this.xFailedToConnect = dictionary.xGetBooleanCI("xFailedToConnect");
            this.xPaymentID = dictionary.xGetStringCI("xPaymentID");
            this.xIssuerResponseCode = dictionary.xGetStringCI("xIssuerResponseCode");
            this.xBenefitExpEBTW = dictionary.xGetStringCI("xBenefitExpEBTW");
            this.xConvenienceFee = dictionary.xGetDecimalCI("xConvenienceFee");
            this.xCashbackAmount = dictionary.xGetDecimalCI("xCashbackAmount");
            this.xTip = dictionary.xGetDecimalCI("xTip");
            this.xSignature = dictionary.xGetStringCI("xSignature");
            // Reads the xSignaturerRequired spelling, the same as the byte constructor.
            this.xSignatureRequired = dictionary.xGetBooleanCI("xSignaturerRequired");
            this.xActivationStatus = dictionary.xGetStringCI("xActivationStatus");
            this.xIsDebit = dictionary.xGetBooleanCI("xIsDebit");
            this.xIsSwiped = dictionary.xGetBooleanCI("xIsSwiped");
            this.xIsGift = dictionary.xGetBooleanCI("xIsGift");
            this.xIsEMV = dictionary.xGetBooleanCI("xIsEMV");
            this.xExp = dictionary.xGetStringCI("xExp");
            this.xInvoice = dictionary.xGetStringCI("xInvoice");
            this.xInternalID = dictionary.xGetStringCI("xInternalID");
            this.xEMVResponseData = dictionary.xGetStringCI("xEMVResponseData");
            this.xTransactionMode = dictionary.xGetStringCI("xTransactionMode");
            this.xNextIndex = dictionary.xGetInt32CI("xNextIndex");
            this.xResponseCode = dictionary.xGetStringCI("xResponseCode");
            this.xReportData = dictionary.xGetStringCI("xReportData");
            this.xCardType = dictionary.xGetStringCI("xCardType");
            this.xReceiptPrinted = dictionary.xGetBooleanCI("xReceiptPrinted");
            this.xDeviceData = dictionary.xGetStringCI("xDeviceData");
            this.xDeviceDataType = dictionary.xGetStringCI("xDeviceDataType");
            this.xEntryMethod = dictionary.xGetStringCI("xEntryMethod");
            this.xIsUpdatedCard = dictionary.xGetBooleanCI("xIsUpdatedCard");
            this.xTestCase = dictionary.xGetStringCI("xTestCase");
            this.xFraudStatus = dictionary.xGetInt32CI("xFraudStatus");
            this.xCardSource = dictionary.xGetStringCI("xCardSource");
            this.xECI = dictionary.xGetStringCI("xECI");
            this.xCAVV = dictionary.xGetStringCI("xCAVV");
            this.x3DSID = dictionary.xGetStringCI("x3DSID");
            this.x3dsXid = dictionary.xGetStringCI("x3dsXid");
            this.xACSUrl = dictionary.xGetStringCI("xACSUrl");
            this.xPAReq = dictionary.xGetStringCI("xPAReq");
            this.x3DSEnrolled = dictionary.xGetStringCI("x3DSEnrolled");
            this.xSignatureVerification = dictionary.xGetStringCI("xSignatureVerification");
            this.x3DSStatus = dictionary.xGetStringCI("x3DSStatus");
            this.x3DSEnabled = dictionary.xGetBooleanCI("x3DSEnabled");
            this.xAccuID = dictionary.xGetStringCI("xAccuID");
            this.xPinPadURL = dictionary.xGetStringCI("xPinPadURL");
            this.xEbtOnlineResponseCode = dictionary.xGetStringCI("xEbtOnlineResponseCode");
            this.xEbtOnlineErrorCode = dictionary.xGetStringCI("xEbtOnlineErrorCode");
            this.xEbtOnlineErrorMessage = dictionary.xGetStringCI("xEbtOnlineErrorMessage");
            this.xGenKey = dictionary.xGetStringCI("xGenKey");
            // Written to the field directly, because the xCVM setter would drop any text other
            // than the three flag names.
            this._xCVM = dictionary.xGetStringCI("xCVM");

            // The sections come from xGetListCI and are stored through the receipt setters. The
            // x... receipt getters render whatever these calls return.
            _ReceiptHeader = dictionary.xGetListCI("xReceiptHeader");
            _ReceiptBody1 = dictionary.xGetListCI("xReceiptBody1");
            _ReceiptBody2_CVM = dictionary.xGetListCI("xReceiptBody2_CVM");
            _ReceiptBody3 = dictionary.xGetListCI("xReceiptBody3");
            _ReceiptFooter = dictionary.xGetListCI("xReceiptFooter");
        }

        /// <summary>
        /// Copies every scalar field, _ListType included, from another Response. Strings are
        /// immutable, so sharing their references is enough. AdditionalParameters starts as a fresh
        /// empty dictionary, and the five receipt line fields are not copied, so they stay null on
        /// the new instance. A null response throws when its first field is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Response(Response response)
        {
            _AdditionalParameters = new ymwDictionary();
            _ListType = response._ListType;
            _xResult = response._xResult;
            _xStatus = response._xStatus;
            _xError = response._xError;
            _xErrorCode = response._xErrorCode;
            _xAuthCode = response._xAuthCode;
            _xCommand = response._xCommand;
            _xAuthAmount = response._xAuthAmount;
            _xRefNum = response._xRefNum;
            _xExternalRequestId = response._xExternalRequestId;
            _xRefNumCurrent = response._xRefNumCurrent;
            _xIsDuplicate = response._xIsDuplicate;
            _xToken = response._xToken;
            _xBatch = response._xBatch;
            _xMID = response._xMID;
            _xTID = response._xTID;
            _xAvsResult = response._xAvsResult;
            _xAvsResultCode = response._xAvsResultCode;
            _xPhoneVerificationResultCode = response._xPhoneVerificationResultCode;
            _xPhoneVerificationResult = response._xPhoneVerificationResult;
            _xEmailVerificationResultCode = response._xEmailVerificationResultCode;
            _xEmailVerificationResult = response._xEmailVerificationResult;
            _xNameVerificationResultCode = response._xNameVerificationResultCode;
            _xNameVerificationResult = response._xNameVerificationResult;
            _xCvvResult = response._xCvvResult;
            _xCvvResultCode = response._xCvvResultCode;
            _xMaskedCardNumber = response._xMaskedCardNumber;
            // Copied through the setters, which only assign. The result matches the neighbouring
            // direct field copies.
            this.xEncryptedPayload = response._xEncryptedPayload;
            _xMaskedAccountNumber = response._xMaskedAccountNumber;
            _xName = response._xName;
            _xRemainingBalance = response._xRemainingBalance;
            _xRemainingBalanceEBTFS = response._xRemainingBalanceEBTFS;
            _xRemainingBalanceEBTCB = response._xRemainingBalanceEBTCB;
            _xRemainingBalanceEBTW = response._xRemainingBalanceEBTW;
            _xModifiedItemsEBTW = response._xModifiedItemsEBTW;
            _xPlatformName = response._xPlatformName;
            _xCardOnFile = response._xCardOnFile;
            _xIsSplitCapturable = response._xIsSplitCapturable;
            _xDuplicateAuthCode = response._xDuplicateAuthCode;
            _xDuplicateRefnum = response._xDuplicateRefnum;
            _xPaymentAccountReference = response._xPaymentAccountReference;
            _xFailedToConnect = response._xFailedToConnect;
            _xPaymentID = response._xPaymentID;
            _xIssuerResponseCode = response._xIssuerResponseCode;
            _xBenefitExpEBTW = response._xBenefitExpEBTW;
            _xConvenienceFee = response._xConvenienceFee;
            _xCashbackAmount = response._xCashbackAmount;
            _xTip = response._xTip;
            this.xSignature = response._xSignature;
            _xSignatureRequired = response._xSignatureRequired;
            _xActivationStatus = response._xActivationStatus;
            _xIsDebit = response._xIsDebit;
            _xIsSwiped = response._xIsSwiped;
            _xIsGift = response._xIsGift;
            _xIsEMV = response._xIsEMV;
            _xExp = response._xExp;
            _xInvoice = response._xInvoice;
            _xInternalID = response._xInternalID;
            _xEMVResponseData = response._xEMVResponseData;
            _xTransactionMode = response._xTransactionMode;
            _xNextIndex = response._xNextIndex;
            _xResponseCode = response._xResponseCode;
            _xReportData = response._xReportData;
            _xCardType = response._xCardType;
            _xReceiptPrinted = response._xReceiptPrinted;
            _xDeviceData = response._xDeviceData;
            _xDeviceDataType = response._xDeviceDataType;
            _xEntryMethod = response._xEntryMethod;
            _xIsUpdatedCard = response._xIsUpdatedCard;
            _xTestCase = response._xTestCase;
            _xFraudStatus= response._xFraudStatus;
            _xCardSource = response._xCardSource;
            _xECI = response._xECI;
            _xCAVV = response._xCAVV;
            _x3DSID = response._x3DSID;
            _x3dsXid = response._x3dsXid;
            _xACSUrl = response._xACSUrl;
            _xPAReq = response._xPAReq;
            _x3DSEnrolled = response._x3DSEnrolled;
            _xSignatureVerification = response._xSignatureVerification;
            _x3DSStatus = response._x3DSStatus;
            _x3DSEnabled = response._x3DSEnabled;
            _xAccuID = response._xAccuID;
            _xPinPadURL = response._xPinPadURL;
            _xEbtOnlineResponseCode = response._xEbtOnlineResponseCode;
            _xEbtOnlineErrorCode = response._xEbtOnlineErrorCode;
            _xEbtOnlineErrorMessage = response._xEbtOnlineErrorMessage;
            _xGenKey = response._xGenKey;
            _xCVM = response._xCVM;

        }

        /// <summary>
        /// Builds an error response directly from an exception. Only xResult, xStatus and xError
        /// are set, and every other field, AdditionalParameters included, keeps its default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Response(Exception ex)
        {
            SetExceptionResponse(ex);
        }

        /// <summary>
        /// Classifies the failure by an ordinal, case-sensitive search of ex.Message for two
        /// exception type names, not by the exception's runtime type. A SocketException whose
        /// message lacks that word takes the generic branch. For a message "Connection refused",
        /// xError becomes ToytCommunicationError + ":&lt;&lt;ex&gt;&gt;Connection refused". ex must
        /// be non-null because its Message is read. Called on an existing response, it overwrites
        /// only these three values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetExceptionResponse(Exception ex)
        {
            // xResult and xStatus always get the same two constants here, whatever the exception.
            xResult = ymwTextEnums.ToytCommunicationError;
            xStatus = ymwTextEnums.ToytError;
            if (ex.Message.Contains("SocketException"))
            {
                // The socket and null-reference branches both end by telling the user to check the
                // transaction. Neither includes the exception message.
                xError = ymwTextEnums.ToytPinPad + " " + ymwTextEnums.ToytCommunicationError + ", " + ymwTextEnums.ToytPleaseCheckTransaction;
            }
            else if (ex.Message.Contains("NullReferenceException"))
            {
                xError = ymwTextEnums.ToytFatal + " " + ymwTextEnums.ToytCommunicationError + ", " + ymwTextEnums.ToytPleaseCheckTransaction;
            }
            else
            {
                // Only this branch embeds ex.Message, placed after the ":<<ex>>" marker.
                xError = ymwTextEnums.ToytCommunicationError + ":<<ex>>" + ex.Message;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void xStatus_Set(string status)
        {}

        /// <summary>
        /// Passes the stored signature string to the xValueSave extension together with the target
        /// location.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void xSignature_Save(string location)
        {
            _xSignature.xValueSave(location);
        }

        /// <summary>
        /// Forwards the stored signature with the key, version and software name and version to
        /// xValueUpload. host is an empty string when omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void xSignature_Upload(string xKey, string xVersion, string xSoftwareName, string xSoftwareVersion, string host = "")
        {
            _xSignature.xValueUpload(xKey, xVersion, xSoftwareName, xSoftwareVersion, host);
        }

        /// <summary>
        /// Sets xIsEMV from isEmv, then chooses the CVM. For an EMV transaction with negativeAmount
        /// true whose total EMV_TransactionIsCash does not report as cash, the CVM becomes
        /// Signature. Any other EMV transaction gets NoSignatureRequired. When isEmv is false, the
        /// CVM is left as it was. Because of short-circuit evaluation, data is only read when isEmv
        /// and negativeAmount are both true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetCVM(Request data, bool isEmv, bool negativeAmount)
        {
            this.xIsEMV = isEmv;
            // Tests the field assigned on the line above, so this test must stay after that
            // assignment.
            if (_xIsEMV && negativeAmount && !new xEMV().EMV_TransactionIsCash(data.xAmountTotal))
            {
                // Passing the flag's ToString text routes through the xCVM setter's mapping, which
                // stores EnumCVM.Signature.ToxValue().
                this.xCVM = xEMV.BR_EMV_CVM_TYPE_FLAGS.BR_SIGN.ToString();
            }
            else if  (_xIsEMV)
            {
                // Every EMV case not caught above ends here and stores
                // EnumCVM.NoSignatureRequired.ToxValue() through the same mapping.
                this.xCVM = xEMV.BR_EMV_CVM_TYPE_FLAGS.BR_NOCVM.ToString();
            }
        }

        /// <summary>
        /// Works on the response passed in, which may or may not be this instance. It first
        /// rewrites an E055 error, then, for error-free replies whose xTYPE contains "daas", maps
        /// the request's EBT transaction type to a mode. Finally it appends the request's
        /// transaction mode and capture settings type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetTransactionMode(Request data, Response response)
        {
            // This rewrite runs even when data is null. It replaces both the message and the code,
            // so "E055" is no longer visible to callers afterwards.
            if (response._xErrorCode == "E055")
            {
                response.xError = "xDevice not ready! ebtQuestionList SCREEN TIMEOUT! Please repeat current/last action!";
                response.xErrorCode = "E000";
            }
            // xTYPE is lowered before the ordinal substring test, so "DAAS" and "daas" both match.
            // It is evaluated only when data is non-null and xERROR equals "NONE".
            if (data != null && response.xERROR == "NONE" && response.xTYPE.ToLower().Contains("daas"))
            {
                // Each of the seven known codes sets one mode constant; for example, "1100" gives
                // XCAPTURESETTINGS_XMODE__FOOD_STAMP_INQUIRY. A code outside these seven leaves
                // xTransactionMode unchanged.
                if (data.xEbtTransactionType == "1000")
                {
                    response.xTransactionMode = ymwTextEnums.XCAPTURESETTINGS_XMODE__CASH_BENEFIT_INQUIRY;
                }
                else if (data.xEbtTransactionType == "1100")
                {
                    response.xTransactionMode = ymwTextEnums.XCAPTURESETTINGS_XMODE__FOOD_STAMP_INQUIRY;
                }
                else if (data.xEbtTransactionType == "1200")
                {
                    response.xTransactionMode = ymwTextEnums.XCAPTURESETTINGS_XMODE__CASH_BENEFIT_AND_FOOD_STAMP_INQUIRY;
                }
                else if (data.xEbtTransactionType == "2200")
                {
                    response.xTransactionMode = ymwTextEnums.XCAPTURESETTINGS_XMODE__CASH_BENEFIT_AND_FOOD_STAMP_PURCHASE;
                }
                else if (data.xEbtTransactionType == "2000")
                {
                    response.xTransactionMode = ymwTextEnums.XCAPTURESETTINGS_XMODE__CASH_BENEFIT_PURCHASE;
                }
                else if (data.xEbtTransactionType == "5000")
                {
                    response.xTransactionMode = ymwTextEnums.XCAPTURESETTINGS_XMODE__FOOD_STAMP_RETURN;
                }
                else if (data.xEbtTransactionType == "5100")
                {
                    response.xTransactionMode = ymwTextEnums.XCAPTURESETTINGS_XMODE__FOOD_STAMP_PURCHASE;
                }
            }
            // Joins with single spaces. With an existing mode "A", data.xTransactionMode "B" and
            // xCaptureSettingsType "C", the result is "A B C". With a null mode it is "B C", and
            // an empty but non-null mode gives " B C". Each call appends again, so a second call
            // repeats the request parts.
            if (data != null)
            {
                if (response._xTransactionMode != null)
                {
                    response.xTransactionMode =
                        string.Concat(response._xTransactionMode, " ", data.xTransactionMode, " ", data.xCaptureSettingsType);
                }
                else
                {
                    response.xTransactionMode = string.Concat(data.xTransactionMode, " ", data.xCaptureSettingsType);
                }
            }
        }

        /// <summary>
        /// Builds a masked number from the request's account number only when the reply supplied
        /// neither masked field. Only null is tested, so an empty string in either field counts as
        /// already set. A card value of exactly "BR" is skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetMaskedCardNumber(Request data)
        {
            // When xGreaterThan(4, false) holds, the last four characters are kept; otherwise the
            // whole value is used. An account value "1234" comes out of either branch unchanged.
            var card = data.xAccountNumber.xGreaterThan(4,false)?data.xAccountNumber.Substring(data.xAccountNumber.Length - 4):data.xAccountNumber;
            if (_xMaskedCardNumber == null &&
                _xMaskedAccountNumber == null &&
                card != null &&
                card != "BR")
            {
                // PadLeft adds 'x' until the length reaches 16 and never truncates. "1234" becomes
                // "xxxxxxxxxxxx1234", and a value already 16 characters or longer is stored as it
                // is.
                this.xMaskedCardNumber = card.PadLeft(16, 'x');
            }
        }

        /// <summary>
        /// Overwrites any xCommand parsed from the reply with the caller's value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetCommand(string command)
        {
            this.xCommand = command;
        }

        /// <summary>
        /// Stores the amount text as given, without parsing or formatting, just as the parsing
        /// constructors keep xAuthAmount as text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetAuthAmount(string amount)
        {
            this.xAuthAmount = amount;
        }

        /// <summary>
        /// Replaces any fee parsed from the reply. Zero is stored too, not skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetConvenienceFee(decimal convenienceFee)
        {
            this.xConvenienceFee = convenienceFee;
        }

        /// <summary>
        /// Replaces any tip parsed from the reply. A tip of 0 overwrites a received value rather
        /// than being ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetTip(decimal tip)
        {
            this.xTip = tip;
        }
    }
}
