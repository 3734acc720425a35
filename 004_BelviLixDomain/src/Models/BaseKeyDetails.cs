using BelviLix.Common;

namespace BelviLix.Domain.Models
{
    /// <summary>
    /// Base key details
    /// </summary>
    public abstract class BaseKeyDetails
    {
        #region private
        /// <summary>
        /// Fields are declared in the same order as the public properties below, one for each and
        /// with matching names. Keep both lists in step when adding or removing a setting. As an
        /// int, this starts at 0.
        /// </summary>
        int ddbRevision;
        /// <summary>
        /// The modified date is kept as a string, not a DateTime, so nothing at this level parses,
        /// validates or converts its format. It starts as null.
        /// </summary>
        string ddbModifiedDate;
        string ddbModifiedBy;
        /// <summary>
        /// As an int, this starts at 0, so a zero here cannot be told apart from a value that was
        /// never assigned.
        /// </summary>
        int index1;
        /// <summary>
        /// Starts as false.
        /// </summary>
        bool isMasterKey;
        string keyDescription;
        /// <summary>
        /// Until assigned, this holds the KeyType value 0. That is whichever member is declared as
        /// 0, or an unnamed 0 if none is.
        /// </summary>
        KeyType keyType;
        string emailAddress;
        /// <summary>
        /// This flag is stored in the negative sense. Its default of false means a fresh instance
        /// reads as not inactive.
        /// </summary>
        bool inactive;
        /// <summary>
        /// All server addresses share one string, so any list format is up to the code that fills
        /// and reads it. It starts as null.
        /// </summary>
        string whiteListServerIPs;
        /// <summary>
        /// The email address settings from here on are plain strings that start as null. Nothing at
        /// this level checks their format.
        /// </summary>
        string emailDefaultTo;
        string emailAlerts;
        string emailAlertsOverrideTo;
        string emailFraudOrderDefaultTo;
        /// <summary>
        /// Each fraud-order switch is stored apart from its override address on the next line. An
        /// override address can therefore be present while the switch is false, and the other way
        /// round.
        /// </summary>
        bool emailFraudOrderNonGuaranteed;
        string emailFraudOrderNonGuaranteedOverrideTo;
        bool emailFraudOrderGuaranteed;
        string emailFraudOrderGuaranteedOverrideTo;
        /// <summary>
        /// The approved and not-approved transaction email switches are independent fields. Both
        /// may be true, or both false.
        /// </summary>
        bool sendTransactionApprovedEmail;
        bool sendTransactionNotApprovedEmail;
        /// <summary>
        /// The receipt switch and its override address are separate fields, like the fraud-order
        /// pairs above.
        /// </summary>
        bool emailReceipts;
        string emailReceiptsOverrideTo;
        string merchantEmailReceiptFrom;
        string merchantEmailReceiptFromName;
        /// <summary>
        /// This receipt switch is a separate field from emailReceipts. No logic here ties one to
        /// the other.
        /// </summary>
        bool emailReceiptsDeclinedTransactions;
        bool showGiftCardNumReportLiability;
        bool allowBoardBelvilixGoAccount;
        bool allowSendSms;
        bool allowMerchantRegistration;
        bool allowExecuteAction;
        bool allowIPNSettings;
        bool allowFraudSettings;
        bool allowAdvancedFraudFeaturesSettings;
        bool convertVoidToIgnoreVoid;
        /// <summary>
        /// Until assigned, this holds the RoleType value 0.
        /// </summary>
        RoleType role;
        /// <summary>
        /// From here to allowFraudAdjust, every operation flag is a bool that starts as false. A
        /// fresh instance therefore reads as having each one turned off. No flag here is derived
        /// from another.
        /// </summary>
        bool allowCCSale;
        bool allowTrnSignature;
        bool allowCCAuthOnly;
        bool allowCCPostAuth;
        bool allowCCAdjust;
        bool allowAvsOnly;
        bool allowCCCapture;
        bool allowCCSplitCapture;
        bool allowCCAuthClose;
        bool allowCCUncapture;
        bool allowCCBalance;
        bool allowCCVoid;
        bool allowCCVoidRelease;
        bool allowCCVoidRefund;
        bool allowCCRefund;
        bool allowCCCredit;
        bool allowCCCreditVoid;
        bool allowCCAuthenticate;
        bool allowCCLookup;
        bool allowCCAuthenticate3D;
        bool allowCheckSale;
        bool allowCheckCredit;
        bool allowCheckVoid;
        bool allowCheckVoidRefund;
        bool allowCheckRefund;
        bool allowCheckAdjust;
        bool allowCheckSave;
        /// <summary>
        /// allowCCSave sits after the check flags rather than with the other CC flags. Its position
        /// follows the property order below, not the grouping by name.
        /// </summary>
        bool allowCCSave;
        bool allowCashSale;
        bool allowFraudSave;
        bool allowCryptoInitiate;
        bool allowCryptoSale;
        bool allowGiftIssue;
        bool allowGiftRedeem;
        bool allowGiftBalance;
        bool allowGiftAdjust;
        bool allowGiftAddCard;
        bool allowGiftEnroll;
        bool allowGiftExpire;
        bool allowGiftActivate;
        bool allowGiftDeactivate;
        bool allowEbtfsSale;
        bool allowEbtfsReturn;
        bool allowEbtfsVoucher;
        bool allowEbtfsAuthOnly;
        bool allowEbtfsVoid;
        bool allowEbtfsBalance;
        bool allowEbtcbCash;
        bool allowEbtcbSale;
        bool allowEbtcbVoid;
        bool allowEbtcbAuthOnly;
        bool allowEbtcbBalance;
        bool allowEbtOnlineBalance;
        bool allowEbtOnlineFsSale;
        bool allowEbtOnlineCbSale;
        bool allowEbtOnlineRefund;
        bool allowEbtOnlineVoid;
        bool allowEbtwAuthOnly;
        bool allowEbtwBalance;
        bool allowEbtwVoucher;
        bool allowEbtwSale;
        bool allowEbtwCapture;
        bool allowEbtwCredit;
        bool allowEbtwVoid;
        /// <summary>
        /// allowCCSettle sits after the Ebtw group, apart from the other CC flags. Its place
        /// matches the property order below.
        /// </summary>
        bool allowCCSettle;
        /// <summary>
        /// The report flags are independent of each other.
        /// </summary>
        bool allowReportApproved;
        bool allowReportOther;
        bool allowReportAuth;
        bool allowReportDeclined;
        bool allowReportBatch;
        bool allowReportTransaction;
        /// <summary>
        /// allowReportTransaction and allowReportTransactions differ only by the plural. They are
        /// separate fields, so take care not to swap them when mapping.
        /// </summary>
        bool allowReportTransactions;
        bool allowReportEbtwAPL;
        /// <summary>
        /// No logic here sets the individual report flags from allowReportAll. Each report flag
        /// keeps its own value.
        /// </summary>
        bool allowReportAll;
        bool allowReportGiftApproved;
        bool allowReportGiftSummary;
        bool allowReportGiftDetailed;
        bool allowReportLiability;
        bool allowReportNet;
        bool allowReportRelated;
        bool allowSummary;
        /// <summary>
        /// The grant flags are independent and start as false like the rest.
        /// </summary>
        bool allowGrantRecommendation;
        bool allowGrantRefund;
        bool allowGrantVoid;
        bool allowEMVAID;
        bool allowEMVCAPK;
        bool allowOMXAdjust;
        bool allowOMXUnhold;
        bool allowOMXCancel;
        bool allowOMXOrderInfo;
        /// <summary>
        /// The add and delete flags are separate, so either may be on without the other.
        /// </summary>
        bool allowL3Add;
        bool allowL3Del;
        bool allowFraudReSubmit;
        bool allowFraudSubmit;
        bool allowFraudAdjust;
        /// <summary>
        /// The key id is a string, unlike the int index1, and starts as null.
        /// </summary>
        string keyId;
        #endregion

        #region public properties
        /// <summary>
        /// Revision
        /// </summary>
        public int DDBRevision { set { } }
        /// <summary>
        /// Modified Date
        /// </summary>
        public string DDBModifiedDate { set { } }
        /// <summary>
        /// Modified By
        /// </summary>
        public string DDBModifiedBy { set { } }
        /// <summary>
        /// Index
        /// </summary>
        public int Index1 { set { } }
        /// <summary>
        /// IsMasterKey
        /// </summary>
        public bool IsMasterKey { set { } }
        /// <summary>
        /// Key Description
        /// </summary>
        public string KeyDescription { set { } }
        /// <summary>
        /// Key Type
        /// </summary>
        public KeyType KeyType { set { } }
        /// <summary>
        /// EmailAddress
        /// </summary>
        public string EmailAddress { set { } }
        /// <summary>
        /// Inactive
        /// </summary>
        public bool Inactive { set { } }
        /// <summary>
        /// WhiteListServerIPs
        /// </summary>
        public string WhiteListServerIPs { set { } }
        /// <summary>
        /// EmailDefaultTo
        /// </summary>
        public string EmailDefaultTo { set { } }
        /// <summary>
        /// EmailAlerts
        /// </summary>
        public string EmailAlerts { set { } }
        /// <summary>
        /// EmailAlertsOverrideTo
        /// </summary>
        public string EmailAlertsOverrideTo { set { } }
        /// <summary>
        /// EmailFraudOrderDefaultTo
        /// </summary>
        public string EmailFraudOrderDefaultTo { set { } }
        /// <summary>
        /// EmailFraudOrderNonGuaranteed
        /// </summary>
        public bool EmailFraudOrderNonGuaranteed { set { } }
        /// <summary>
        /// EmailFraudOrderNonGuaranteedOverrideTo
        /// </summary>
        public string EmailFraudOrderNonGuaranteedOverrideTo { set { } }
        /// <summary>
        /// EmailFraudOrderGuaranteed
        /// </summary>
        public bool EmailFraudOrderGuaranteed { set { } }
        /// <summary>
        /// EmailFraudOrderGuaranteedOverrideTo
        /// </summary>
        public string EmailFraudOrderGuaranteedOverrideTo { set { } }
        /// <summary>
        /// SendTransactionApprovedEmail
        /// </summary>
        public bool SendTransactionApprovedEmail { set { } }
        /// <summary>
        /// SendTransactionNotApprovedEmail
        /// </summary>
        public bool SendTransactionNotApprovedEmail { set { } }
        /// <summary>
        /// EmailReceipts
        /// </summary>
        public bool EmailReceipts { set { } }
        /// <summary>
        /// EmailReceiptsOverrideTo
        /// </summary>
        public string EmailReceiptsOverrideTo { set { } }
        /// <summary>
        /// MerchantEmailReceiptFrom
        /// </summary>
        public string MerchantEmailReceiptFrom { set { } }
        /// <summary>
        /// MerchantEmailReceiptFromName
        /// </summary>
        public string MerchantEmailReceiptFromName { set { } }
        /// <summary>
        /// EmailReceiptsDeclinedTransactions
        /// </summary>
        public bool EmailReceiptsDeclinedTransactions { set { } }
        /// <summary>
        /// ShowGiftCardNumReportLiability
        /// </summary>
        public bool ShowGiftCardNumReportLiability { set { } }
        /// <summary>
        /// AllowBoardBelvilixGoAccount
        /// </summary>
        public bool AllowBoardBelvilixGoAccount { set { } }
        /// <summary>
        /// AllowSendSms
        /// </summary>
        public bool AllowSendSms { set { } }
        /// <summary>
        /// AllowMerchantRegistration
        /// </summary>
        public bool AllowMerchantRegistration { set { } }
        /// <summary>
        /// AllowExecuteAction
        /// </summary>
        public bool AllowExecuteAction { set { } }
        /// <summary>
        /// AllowIPNSettings
        /// </summary>
        public bool AllowIPNSettings { set { } }
        /// <summary>
        /// AllowFraudSettings
        /// </summary>
        public bool AllowFraudSettings { set { } }
        /// <summary>
        /// AllowAdvancedFraudFeaturesSettings
        /// </summary>
        public bool AllowAdvancedFraudFeaturesSettings { set { } }
        /// <summary>
        /// ConvertVoidToIgnoreVoid
        /// </summary>
        public bool ConvertVoidToIgnoreVoid { set { } }
        /// <summary>
        /// Role
        /// </summary>
        public RoleType Role { set { } }
        /// <summary>
        /// AllowCCSale
        /// </summary>
        public bool AllowCCSale { set { } }
        /// <summary>
        /// AllowTrnSignature
        /// </summary>
        public bool AllowTrnSignature { set { } }
        /// <summary>
        /// AllowCCAuthOnly
        /// </summary>
        public bool AllowCCAuthOnly { set { } }
        /// <summary>
        /// AllowCCPostAuth
        /// </summary>
        public bool AllowCCPostAuth { set { } }
        /// <summary>
        /// AllowCCAdjust
        /// </summary>
        public bool AllowCCAdjust { set { } }
        /// <summary>
        /// AllowAvsOnly
        /// </summary>
        public bool AllowAvsOnly { set { } }
        /// <summary>
        /// AllowCCCapture
        /// </summary>
        public bool AllowCCCapture { set { } }
        /// <summary>
        /// AllowCCSplitCapture
        /// </summary>
        public bool AllowCCSplitCapture { set { } }
        /// <summary>
        /// AllowCCAuthClose
        /// </summary>
        public bool AllowCCAuthClose { set { } }
        /// <summary>
        /// AllowCCUncapture
        /// </summary>
        public bool AllowCCUncapture { set { } }
        /// <summary>
        /// AllowCCBalance
        /// </summary>
        public bool AllowCCBalance { set { } }
        /// <summary>
        /// AllowCCVoid
        /// </summary>
        public bool AllowCCVoid { set { } }
        /// <summary>
        /// AllowCCVoidRelease
        /// </summary>
        public bool AllowCCVoidRelease { set { } }
        /// <summary>
        /// AllowCCVoidRefund
        /// </summary>
        public bool AllowCCVoidRefund { set { } }
        /// <summary>
        /// AllowCCRefund
        /// </summary>
        public bool AllowCCRefund { set { } }
        /// <summary>
        /// AllowCCCredit
        /// </summary>
        public bool AllowCCCredit { set { } }
        /// <summary>
        /// AllowCCCreditVoid
        /// </summary>
        public bool AllowCCCreditVoid { set { } }
        /// <summary>
        /// AllowCCAuthenticate
        /// </summary>
        public bool AllowCCAuthenticate { set { } }
        /// <summary>
        /// AllowCCLookup
        /// </summary>
        public bool AllowCCLookup { set { } }
        /// <summary>
        /// AllowCCAuthenticate3D
        /// </summary>
        public bool AllowCCAuthenticate3D { set { } }
        /// <summary>
        /// AllowCheckSale
        /// </summary>
        public bool AllowCheckSale { set { } }
        /// <summary>
        /// AllowCheckCredit
        /// </summary>
        public bool AllowCheckCredit { set { } }
        /// <summary>
        /// AllowCheckVoid
        /// </summary>
        public bool AllowCheckVoid { set { } }
        /// <summary>
        /// AllowCheckVoidRefund
        /// </summary>
        public bool AllowCheckVoidRefund { set { } }
        /// <summary>
        /// AllowCheckRefund
        /// </summary>
        public bool AllowCheckRefund { set { } }
        /// <summary>
        /// AllowCheckAdjust
        /// </summary>
        public bool AllowCheckAdjust { set { } }
        /// <summary>
        /// AllowCheckSave
        /// </summary>
        public bool AllowCheckSave { set { } }
        /// <summary>
        /// AllowCCSave
        /// </summary>
        public bool AllowCCSave { set { } }
        /// <summary>
        /// AllowCashSale
        /// </summary>
        public bool AllowCashSale { set { } }
        /// <summary>
        /// AllowFraudSave
        /// </summary>
        public bool AllowFraudSave { set { } }
        /// <summary>
        /// AllowCryptoInitiate
        /// </summary>
        public bool AllowCryptoInitiate { set { } }
        /// <summary>
        /// AllowCryptoSale
        /// </summary>
        public bool AllowCryptoSale { set { } }
        /// <summary>
        /// AllowGiftIssue
        /// </summary>
        public bool AllowGiftIssue { set { } }
        /// <summary>
        /// AllowGiftRedeem
        /// </summary>
        public bool AllowGiftRedeem { set { } }
        /// <summary>
        /// AllowGiftBalance
        /// </summary>
        public bool AllowGiftBalance { set { } }
        /// <summary>
        /// AllowGiftAdjust
        /// </summary>
        public bool AllowGiftAdjust { set { } }
        /// <summary>
        /// AllowGiftAddCard
        /// </summary>
        public bool AllowGiftAddCard { set { } }
        /// <summary>
        /// AllowGiftEnroll
        /// </summary>
        public bool AllowGiftEnroll { set { } }
        /// <summary>
        /// AllowGiftExpire
        /// </summary>
        public bool AllowGiftExpire { set { } }
        /// <summary>
        /// AllowGiftActivate
        /// </summary>
        public bool AllowGiftActivate { set { } }
        /// <summary>
        /// AllowGiftDeactivate
        /// </summary>
        public bool AllowGiftDeactivate { set { } }
        /// <summary>
        /// AllowEbtfsSale
        /// </summary>
        public bool AllowEbtfsSale { set { } }
        /// <summary>
        /// AllowEbtfsReturn
        /// </summary>
        public bool AllowEbtfsReturn { set { } }
        /// <summary>
        /// AllowEbtfsVoucher
        /// </summary>
        public bool AllowEbtfsVoucher { set { } }
        /// <summary>
        /// AllowEbtfsAuthOnly
        /// </summary>
        public bool AllowEbtfsAuthOnly { set { } }
        /// <summary>
        /// AllowEbtfsVoid
        /// </summary>
        public bool AllowEbtfsVoid { set { } }
        /// <summary>
        /// AllowEbtfsBalance
        /// </summary>
        public bool AllowEbtfsBalance { set { } }
        /// <summary>
        /// AllowEbtcbCash
        /// </summary>
        public bool AllowEbtcbCash { set { } }
        /// <summary>
        /// AllowEbtcbSale
        /// </summary>
        public bool AllowEbtcbSale { set { } }
        /// <summary>
        /// AllowEbtcbVoid
        /// </summary>
        public bool AllowEbtcbVoid { set { } }
        /// <summary>
        /// AllowEbtcbAuthOnly
        /// </summary>
        public bool AllowEbtcbAuthOnly { set { } }
        /// <summary>
        /// AllowEbtcbBalance
        /// </summary>
        public bool AllowEbtcbBalance { set { } }
        /// <summary>
        /// AllowEbtOnlineBalance
        /// </summary>
        public bool AllowEbtOnlineBalance { set { } }
        /// <summary>
        /// AllowEbtOnlineFsSale
        /// </summary>
        public bool AllowEbtOnlineFsSale { set { } }
        /// <summary>
        /// AllowEbtOnlineCbSale
        /// </summary>
        public bool AllowEbtOnlineCbSale { set { } }
        /// <summary>
        /// AllowEbtOnlineRefund
        /// </summary>
        public bool AllowEbtOnlineRefund { set { } }
        /// <summary>
        /// AllowEbtOnlineVoid
        /// </summary>
        public bool AllowEbtOnlineVoid { set { } }
        /// <summary>
        /// AllowEbtwAuthOnly
        /// </summary>
        public bool AllowEbtwAuthOnly { set { } }
        /// <summary>
        /// AllowEbtwBalance
        /// </summary>
        public bool AllowEbtwBalance { set { } }
        /// <summary>
        /// AllowEbtwVoucher
        /// </summary>
        public bool AllowEbtwVoucher { set { } }
        /// <summary>
        /// AllowEbtwSale
        /// </summary>
        public bool AllowEbtwSale { set { } }
        /// <summary>
        /// AllowEbtwCapture
        /// </summary>
        public bool AllowEbtwCapture { set { } }
        /// <summary>
        /// AllowEbtwCredit
        /// </summary>
        public bool AllowEbtwCredit { set { } }
        /// <summary>
        /// AllowEbtwVoid
        /// </summary>
        public bool AllowEbtwVoid { set { } }
        /// <summary>
        /// AllowCCSettle
        /// </summary>
        public bool AllowCCSettle { set { } }
        /// <summary>
        /// AllowReportApproved
        /// </summary>
        public bool AllowReportApproved { set { } }
        /// <summary>
        /// AllowReportOther
        /// </summary>
        public bool AllowReportOther { set { } }
        /// <summary>
        /// AllowReportAuth
        /// </summary>
        public bool AllowReportAuth { set { } }
        /// <summary>
        /// AllowReportDeclined
        /// </summary>
        public bool AllowReportDeclined { set { } }
        /// <summary>
        /// AllowReportBatch
        /// </summary>
        public bool AllowReportBatch { set { } }
        /// <summary>
        /// AllowReportTransaction
        /// </summary>
        public bool AllowReportTransaction { set { } }
        /// <summary>
        /// AllowReportTransactions
        /// </summary>
        public bool AllowReportTransactions { set { } }
        /// <summary>
        /// AllowReportEbtwAPL
        /// </summary>
        public bool AllowReportEbtwAPL { set { } }
        /// <summary>
        /// AllowReportAll
        /// </summary>
        public bool AllowReportAll { set { } }
        /// <summary>
        /// AllowReportGiftApproved
        /// </summary>
        public bool AllowReportGiftApproved { set { } }
        /// <summary>
        /// AllowReportGiftSummary
        /// </summary>
        public bool AllowReportGiftSummary { set { } }
        /// <summary>
        /// AllowReportGiftDetailed
        /// </summary>
        public bool AllowReportGiftDetailed { set { } }
        /// <summary>
        /// AllowReportLiability
        /// </summary>
        public bool AllowReportLiability { set { } }
        /// <summary>
        /// AllowReportNet
        /// </summary>
        public bool AllowReportNet { set { } }
        /// <summary>
        /// AllowReportRelated
        /// </summary>
        public bool AllowReportRelated { set { } }
        /// <summary>
        /// AllowSummary
        /// </summary>
        public bool AllowSummary { set { } }
        /// <summary>
        /// AllowGrantRecommendation
        /// </summary>
        public bool AllowGrantRecommendation { set { } }
        /// <summary>
        /// AllowGrantRefund
        /// </summary>
        public bool AllowGrantRefund { set { } }
        /// <summary>
        /// AllowGrantVoid
        /// </summary>
        public bool AllowGrantVoid { set { } }
        /// <summary>
        /// AllowEMVAID
        /// </summary>
        public bool AllowEMVAID { set { } }
        /// <summary>
        /// AllowEMVCAPK
        /// </summary>
        public bool AllowEMVCAPK { set { } }
        /// <summary>
        /// AllowOMXAdjust
        /// </summary>
        public bool AllowOMXAdjust { set { } }
        /// <summary>
        /// AllowOMXUnhold
        /// </summary>
        public bool AllowOMXUnhold { set { } }
        /// <summary>
        /// AllowOMXCancel
        /// </summary>
        public bool AllowOMXCancel { set { } }
        /// <summary>
        /// AllowOMXOrderInfo
        /// </summary>
        public bool AllowOMXOrderInfo { set { } }
        /// <summary>
        /// AllowL3Add
        /// </summary>
        public bool AllowL3Add { set { } }
        /// <summary>
        /// AllowL3Del
        /// </summary>
        public bool AllowL3Del { set { } }
        /// <summary>
        /// AllowFraudReSubmit
        /// </summary>
        public bool AllowFraudReSubmit { set { } }
        /// <summary>
        /// AllowFraudSubmit
        /// </summary>
        public bool AllowFraudSubmit { set { } }
        /// <summary>
        /// AllowFraudAdjust
        /// </summary>
        public bool AllowFraudAdjust { set { } }
        /// <summary>
        /// Key Id
        /// </summary>
        public string KeyId { set { } }
        #endregion

        #region protected methods
        /// <summary>
        /// Convert from base dto
        /// </summary>
        /// <param name="dto">Dto to convert</param>
        protected void ConvertFromBaseDto(BaseKeyDetailsDto dto)
        {
        }
        /// <summary>
        /// Convert to base dto
        /// </summary>
        /// <param name="dto">Dto to convert</param>
        /// <typeparam name="T">Type of Dto, inherits from BaseKeyDetailsDto</typeparam>
        protected void ConvertToBaseDto<T>(ref T dto) where T : BaseKeyDetailsDto
        {
        }
        /// <summary>
        /// Convert to base save dto
        /// </summary>
        /// <param name="dto">Dto to convert</param>
        /// <typeparam name="T">Type of Dto, inherits from BaseSaveKeyDataDto</typeparam>
        protected void ConvertToBaseSaveDto<T>(ref T dto) where T : BaseSaveKeyDataDto
        {
        }
        #endregion
    }
}
