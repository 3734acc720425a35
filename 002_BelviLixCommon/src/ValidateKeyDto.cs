namespace BelviLix.Common
{
    /// <summary>
    /// Dto object for a success api authentication
    /// </summary>
    public  class ValidateKeyDto : BaseDto
    {

        /// <summary>
        /// Possible values<br/>
        /// Y – (passed)<br/>
        /// N – (failed)<br/>
        /// P – (Partial-Match)<br/>
        /// RD – (Retry Data)<br/>
        /// RZ – (Retry ZIP)<br/>
        /// RR – (Retry Retry)<br/>
        /// U - (unavailable)<br/>
        /// Blank - (AVS was not processed)
        /// </summary>
        public xAvsResultCode xAvsResultCode { init; get; }
        /// <summary>
        /// If the account has 3DS Enabled
        /// </summary>
        public bool x3DSEnabled { init; get; }

        /// <summary>
        /// Version of 3DS user account has
        /// </summary>
        public string x3DSVersion { init; get; }

        /// <summary>
        /// Result of the AVS check
        /// </summary>
        public string xAvsResult { init; get; }

        /// <summary>
        /// Results from host about CVV
        /// </summary>
        public string xCvvResultCode { init; get; }

        /// <summary>
        /// Returns a string based on the 'M' field returned from host <br/>
        /// '' - Show nothing <br/>
        /// '#{home.card.cvv.match}' - show "Match" <br/>
        /// '#{home.card.cvv.notMatch}' - show "No Match" <br/>
        /// '#{home.card.cvv.notSupported}' - show "Not Supported" <br/>
        /// '#{home.card.cvv.notAvailable}' - show "Not Available"
        /// </summary>
        public string xCvvResult { init; get; }
        /// <summary>
        /// If user account supports signature on credit
        /// </summary>
        public bool xCreditSignature { init; get; }
        /// <summary>
        /// if user account supports pin on credit
        /// </summary>
        public bool xCreditPin { init; get; }
        /// <summary>
        /// If user account supports NoCVM on Credit
        /// </summary>
        public bool xCreditNoCVM { init; get; }
        /// <summary>
        /// If user account supports Signature on Debit
        /// </summary>
        public bool xDebitSignature { init; get; }
        /// <summary>
        /// If user account supports Pin on Debit
        /// </summary>
        public bool xDebitPin { init; get; }
        /// <summary>
        /// IF user account supports NoCVM on Debit
        /// </summary>
        public bool xDebitNoCVM { init; get; }
        /// <summary>
        /// Footer printed on receipt that comes from user defaults
        /// </summary>
        public string xReceiptFooter1 { init; get; }
        /// <summary>
        /// Merchant DBA from user defaults.
        /// </summary>
        public string xMerchantDBA { init; get; }
        /// <summary>
        /// Merchant Address from user defaults.
        /// </summary>
        public string xMerchantAddress { init; get; }
        /// <summary>
        /// Merchant Address 2 from user defaults.
        /// </summary>
        public string xMerchantAddress2 { init; get; }
        /// <summary>
        /// Merchant city from user defaults
        /// </summary>
        public string xMerchantCity { init; get; }
        /// <summary>
        /// Merchant Atate from user defaults
        /// </summary>
        public string xMerchantState { init; get; }
        /// <summary>
        /// merchant zip from user defaults
        /// </summary>
        public string xMerchantZip { init; get; }
        /// <summary>
        /// merchant phone from user defaults
        /// </summary>
        public string xMerchantPhone { init; get; }
        /// <summary>
        /// Results from host on transaction flag on if test
        /// </summary>
        public bool xDebug { init; get; }
        /// <summary>
        /// Language of user<br/>
        /// 'ENG' - English<br/>
        /// 'FRN' - French
        /// </summary>
        public string xMerchantLanguage { init; get; }
        /// <summary>
        /// Currency of user<br/>
        /// 'ENG' - USD<br/>
        /// 'FRN' - EUR
        /// </summary>
        public string xMerchantCurrency { init; get; }
        /// <summary>
        /// If the current payment engine supports CAID
        /// </summary>
        public bool xPESupportsCAID { init; get; }
        /// <summary>
        /// If the current payment engine supports Pin Bypass
        /// </summary>
        public bool xPESupportsPinBypass { init; get; }
        /// <summary>
        /// Merchant Email from user defaults
        /// </summary>
        public string xMerchantEmail { init; get; }
        /// <summary>
        /// Merchant id from user defaults
        /// </summary>
        public int xMerchantID { init; get; }
        /// <summary>
        /// If user account has BatchReporting Enabled
        /// </summary>
        public bool xBatchReportingEnabled { init; get; }
        /// <summary>
        /// User date account was loaded
        /// </summary>
        public xDate xDate { init; get; }
        /// <summary>
        /// IF user account has ACH Enabled
        /// </summary>
        public bool xACHEnabled { init; get; }
        /// <summary>
        /// Account creation date of user.
        /// </summary>
        [JsonParsePropertyConverter(propertyConverterKey: xAccountCreationDateParseConverter.Name)]
        public xAccountCreationDate xAccountCreationDate { init; get; }
        /// <summary>
        /// If user account is a fraud account.
        /// </summary>
        public bool xFraudAccount { init; get; }
        /// <summary>
        /// If user account has TapToPhone Android Enabled
        /// </summary>
        public bool xTapToPhoneAndroidEnabled { init; get; }

    }
}
