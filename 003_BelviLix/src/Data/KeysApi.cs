/*
 * Central list of API field names, each constant's value equal to its own name. Code builds form
 * fields and JSON mappings from these instead of literal strings. IHistoryResponseDefaultFields,
 * for example, passes xVoid and xVoidable to JsonProperty, so a value here is the exact name on
 * the wire. Because these are const, each value is copied into every calling assembly at compile
 * time. Changing one therefore means rebuilding those callers too.
 */
namespace BelviLix.Data
{
    public static class KeysApi
    {
        /// <summary>
        /// Transaction outcome fields: the authorized amount, the card verification and address
        /// verification outcomes with their codes, the date, the error code and text, and the
        /// overall result.
        /// </summary>
        public const string xAuthAmount = "xAuthAmount";
        public const string xCvvResult = "xCvvResult";
        public const string xCvvResultCode = "xCvvResultCode";
        public const string xAvsResult = "xAvsResult";
        public const string xAvsResultCode = "xAvsResultCode";
        public const string xDate = "xDate";
        public const string xErrorCode = "xErrorCode";
        public const string xError = "xError";
        public const string xResult = "xResult";
        public const string xSdkVersion = "xSdkVersion";
        public const string xSdkName = "xSdkName";
        /// <summary>
        /// xCardNum carries a full card number and xExp its expiry, so any value stored under these
        /// keys is card data and must be handled as such.
        /// </summary>
        public const string xCardNum = "xCardNum";
        public const string xCardLastFour = "xCardLastFour";
        public const string xExp = "xExp";
        /// <summary>
        /// These fields identify the caller: an account key, the API version, and the software name
        /// and version. PaymentMethodDto fills that same software pair from ApplicationSettings.
        /// </summary>
        public const string xKey = "xKey";
        public const string xVersion = "xVersion";
        public const string xSoftwareName = "xSoftwareName";
        public const string xSoftwareVersion = "xSoftwareVersion";
        /// <summary>
        /// xCommand selects the operation. The keys after it hold payment inputs such as token,
        /// amount, magstripe, signature, CVV and redirect address.
        /// </summary>
        public const string xCommand = "xCommand";
        public const string xOOS = "xOOS";
        public const string xToken = "xToken";
        public const string xAmount = "xAmount";
        public const string xMagstripe = "xMagstripe";
        public const string xSignature = "xSignature";
        public const string xCVV = "xCVV";
        public const string xRedirectURL = "xRedirectURL";
        public const string xRequirePin = "xRequirePin";
        /// <summary>
        /// Billing block of twelve fields. The shipping block that follows repeats the same twelve
        /// with a Ship prefix, so the two line up field by field.
        /// </summary>
        public const string xBillFirstName = "xBillFirstName";
        public const string xBillMiddleName = "xBillMiddleName";
        public const string xBillLastName = "xBillLastName";
        public const string xBillCompany = "xBillCompany";
        public const string xBillStreet = "xBillStreet";
        public const string xBillStreet2 = "xBillStreet2";
        public const string xBillCity = "xBillCity";
        public const string xBillState = "xBillState";
        public const string xBillZip = "xBillZip";
        public const string xBillCountry = "xBillCountry";
        public const string xBillPhone = "xBillPhone";
        public const string xBillMobile = "xBillMobile";
        public const string xShipFirstName = "xShipFirstName";
        public const string xShipMiddleName = "xShipMiddleName";
        public const string xShipLastName = "xShipLastName";
        public const string xShipCompany = "xShipCompany";
        public const string xShipStreet = "xShipStreet";
        public const string xShipStreet2 = "xShipStreet2";
        public const string xShipCity = "xShipCity";
        public const string xShipState = "xShipState";
        public const string xShipZip = "xShipZip";
        public const string xShipCountry = "xShipCountry";
        public const string xShipPhone = "xShipPhone";
        public const string xShipMobile = "xShipMobile";
        /// <summary>
        /// Order details, followed by top-level name, zip, street and email keys. These are
        /// separate keys from the Bill-prefixed ones above.
        /// </summary>
        public const string xInvoice = "xInvoice";
        public const string xPoNum = "xPoNum";
        public const string xDescription = "xDescription";
        public const string xName = "xName";
        public const string xZip = "xZip";
        public const string xStreet = "xStreet";
        public const string xEmail = "xEmail";
        public const string xCustReceipt = "xCustReceipt";
        public const string xAllowDuplicate = "xAllowDuplicate";
        /// <summary>
        /// Report query parameters: a begin and end date, a newest-first flag, a record cap, a
        /// command filter and the fields to return.
        /// </summary>
        public const string xBeginDate = "xBeginDate";
        public const string xEndDate = "xEndDate";
        public const string xGetNewest = "xGetNewest";
        public const string xMaxRecords = "xMaxRecords";
        public const string xFilterCommand = "xFilterCommand";
        public const string xFields = "xFields";
        public const string xCurrency = "xCurrency";
        /// <summary>
        /// xRefNum, xRefNumCurrent and xResponseRefNum are three distinct keys, so code reading one
        /// does not see a value sent under another.
        /// </summary>
        public const string xRefNum = "xRefNum";
        public const string xRefNumCurrent = "xRefNumCurrent";
        public const string xEnteredDate = "xEnteredDate";
        public const string xResponseResult = "xResponseResult";
        public const string xEntryMethod = "xEntryMethod";
        public const string xCardType = "xCardType";
        public const string xMaskedCardNumber = "xMaskedCardNumber";
        public const string xMaskedAccountNumber = "xMaskedAccountNumber";
        public const string xResponseBatch = "xResponseBatch";
        public const string xBatch = "xBatch";
        public const string xResponseCVVCode = "xResponseCVVCode";
        public const string xResponseAVSCode = "xResponseAVSCode";
        public const string xOrderID = "xOrderID";
        public const string xResponseAuthCode = "xResponseAuthCode";
        public const string xTerminalNum = "xTerminalNum";
        public const string xSourceKey = "xSourceKey";
        public const string xUserName = "xUserName";
        public const string xClientIp = "xClientIp";
        public const string xTip = "xTip";
        public const string xIsDebit = "xIsDebit";
        public const string xStatus = "xStatus";
        public const string xProcessingFee = "xProcessingFee";
        public const string xSplitAmount = "xSplitAmount";
        public const string xCardSource = "xCardSource";
        public const string xServiceFee = "xServiceFee";
        public const string xTax = "xTax";
        public const string xResponseRefNum = "xResponseRefNum";
        public const string xVoid = "xVoid";
        public const string xVoidable = "xVoidable";
        public const string xAuthCode = "xAuthCode";
        /// <summary>
        /// xCustomerId and xCustID are different strings, so a value stored under one is not found
        /// by a lookup on the other.
        /// </summary>
        public const string xCustomerId = "xCustomerId";
        public const string xCustID = "xCustID";
        public const string xUseClientIp = "xUseClientIp";
        public const string xRequestAmount = "xRequestAmount";
        /// <summary>
        /// There are twenty numbered custom fields, always with two digits, so the first is
        /// xCustom01 and not xCustom1.
        /// </summary>
        public const string xCustom01 = "xCustom01";
        public const string xCustom02 = "xCustom02";
        public const string xCustom03 = "xCustom03";
        public const string xCustom04 = "xCustom04";
        public const string xCustom05 = "xCustom05";
        public const string xCustom06 = "xCustom06";
        public const string xCustom07 = "xCustom07";
        public const string xCustom08 = "xCustom08";
        public const string xCustom09 = "xCustom09";
        public const string xCustom10 = "xCustom10";
        public const string xCustom11 = "xCustom11";
        public const string xCustom12 = "xCustom12";
        public const string xCustom13 = "xCustom13";
        public const string xCustom14 = "xCustom14";
        public const string xCustom15 = "xCustom15";
        public const string xCustom16 = "xCustom16";
        public const string xCustom17 = "xCustom17";
        public const string xCustom18 = "xCustom18";
        public const string xCustom19 = "xCustom19";
        public const string xCustom20 = "xCustom20";
        public const string xResponseError = "xResponseError";
        /// <summary>
        /// Bank account fields: account type, account number and routing number.
        /// </summary>
        public const string xAccountType = "xAccountType";
        public const string xAccount = "xAccount";
        public const string xRouting = "xRouting";
        /// <summary>
        /// This is the only key in the list without the x prefix.
        /// </summary>
        public const string AmountLocked = "AmountLocked";
        /// <summary>
        /// It differs from xPoNum only in letter case. A case-sensitive lookup treats them as two
        /// keys; a case-insensitive one treats them as one.
        /// </summary>
        public const string xPONum = "xPONum";
    }
}
