/*
 * Holds one key's settings as a domain object: revision data, identity and type, email routing,
 * and a long set of per-operation permission flags. Three static converters move it across the DTO
 * boundary: ConvertFromDto and ConvertToDto copy every property in opposite directions, renaming
 * between the underscored DTO names and these Pascal-case ones, while ConvertToKeyDetilsBaseDto
 * copies only a small identifying subset. The key type and role are the only values not copied
 * directly; they pass through extension converters, and the key type conversion throws on
 * unrecognized values. The class keeps no state beyond its properties and does no validation of
 * its own.
 */
using BelviLix.Mobile.Data.Dto;

namespace BelviLix.Domain.Models
{
    /// <summary>
    /// A mutable set of properties with public setters; nothing ties one property to another, so
    /// any mix of flags and addresses can be set, and a new instance starts with flags false,
    /// numbers zero, strings null, the date at default(DateTime) and enums at their zero value.
    /// </summary>
    public class KeyDetails
    {
        /// <summary>
        /// DDBRevision, DDBModifiedDate and DDBModifiedBy pass unchanged through both full
        /// converters; only DDBRevision also reaches the base DTO built by
        /// ConvertToKeyDetilsBaseDto, so the modified date and author are dropped there.
        /// </summary>
        public int DDBRevision { get; set; }
        public System.DateTime DDBModifiedDate { get; set; }
        public string DDBModifiedBy { get; set; }
        /// <summary>
        /// Index1 and Key2 are carried as they are in all three converters; nothing here checks
        /// them for null, empty or uniqueness.
        /// </summary>
        public int Index1 { get; set; }
        public string Key2 { get; set; }
        /// <summary>
        /// IsMasterKey and Inactive are plain flags copied both ways; this class does not let
        /// either one change the permission flags below.
        /// </summary>
        public bool IsMasterKey { get; set; }
        /// <summary>
        /// Free text copied both ways and also kept in the base DTO.
        /// </summary>
        public string KeyDescription { get; set; }
        /// <summary>
        /// Stored as an enum here but as a lowercase string in the DTO; KeyTypeExtension lists the
        /// three accepted spellings. A KeyType value outside Standard, IFields and Sso makes
        /// ConvertToDto and ConvertToKeyDetilsBaseDto throw NotSupportedException.
        /// </summary>
        public KeyType KeyType { get; set; }
        public bool Inactive { get; set; }
        /// <summary>
        /// Kept as one string and passed through untouched; no splitting, trimming or address
        /// checking happens in this class.
        /// </summary>
        public string WhiteListServerIPs { get; set; }
        /// <summary>
        /// Most of these pair a setting with an OverrideTo string: EmailAlerts is itself a string,
        /// while the fraud-order and receipt switches are bools. Nothing here requires an override
        /// address when a switch is true, and all values cross the converters unchanged.
        /// </summary>
        public string EmailDefaultTo { get; set; }
        public string EmailAlerts { get; set; }
        public string EmailAlertsOverrideTo { get; set; }
        public string EmailFraudOrderDefaultTo { get; set; }
        public bool EmailFraudOrderNonGuaranteed { get; set; }
        public string EmailFraudOrderNonGuaranteedOverrideTo { get; set; }
        public bool EmailFraudOrderGuaranteed { get; set; }
        public string EmailFraudOrderGuaranteedOverrideTo { get; set; }
        /// <summary>
        /// SendTransactionApprovedEmail and SendTransactionNotApprovedEmail are independent, so
        /// both, one or neither may be true; they keep the same names in the DTO.
        /// </summary>
        public bool SendTransactionApprovedEmail { get; set; }
        public bool SendTransactionNotApprovedEmail { get; set; }
        public bool EmailReceipts { get; set; }
        public string EmailReceiptsOverrideTo { get; set; }
        /// <summary>
        /// The receipt sender address and display name are separate strings; either may be null
        /// without affecting the other.
        /// </summary>
        public string MerchantEmailReceiptFrom { get; set; }
        public string MerchantEmailReceiptFromName { get; set; }
        public bool EmailReceiptsDeclinedTransactions { get; set; }
        /// <summary>
        /// Maps to ShowGiftCardNum_ReportLiability in the DTO, where the underscore sits in a
        /// different place than in the Allow flags, so keep that spelling when editing the
        /// converters.
        /// </summary>
        public bool ShowGiftCardNumReportLiability { get; set; }

        /// <summary>
        /// Named identically in the DTO, so no underscore renaming applies to it in either
        /// converter.
        /// </summary>
        public bool ConvertVoidToIgnoreVoid { get; set; }
        /// <summary>
        /// Converted by ConvertType on the way in and by ConvertToDto on the way out, including
        /// when building the base DTO.
        /// </summary>
        public RoleType Role { get; set; }
        /// <summary>
        /// Permission flags, one per operation and grouped by prefix; each maps to the DTO property
        /// with the same words split by underscores, for example AllowCCVoidRefund to
        /// Allow_CC_VoidRefund and AllowCashSale to Allow_Cash_Sale. A new flag must be added here
        /// and in both ConvertFromDto and ConvertToDto, or it stays at its default after the
        /// conversion that skips it.
        /// </summary>
        public bool AllowCCSale { get; set; }
        public bool AllowTrnSignature { get; set; }
        public bool AllowCCAuthOnly { get; set; }
        public bool AllowCCPostAuth { get; set; }
        public bool AllowCCAdjust { get; set; }
        public bool AllowAvsOnly { get; set; }
        public bool AllowCCCapture { get; set; }
        public bool AllowCCSplitCapture { get; set; }
        public bool AllowCCAuthClose { get; set; }
        public bool AllowCCUncapture { get; set; }
        public bool AllowCCBalance { get; set; }
        public bool AllowCCVoid { get; set; }
        public bool AllowCCVoidRelease { get; set; }
        public bool AllowCCVoidRefund { get; set; }
        public bool AllowCCRefund { get; set; }
        public bool AllowCCCredit { get; set; }
        public bool AllowCCCreditVoid { get; set; }
        public bool AllowCCAuthenticate { get; set; }
        public bool AllowCCLookup { get; set; }
        public bool AllowCCAuthenticate3D { get; set; }
        public bool AllowCheckSale { get; set; }
        public bool AllowCheckCredit { get; set; }
        public bool AllowCheckVoid { get; set; }
        public bool AllowCheckVoidRefund { get; set; }
        public bool AllowCheckRefund { get; set; }
        public bool AllowCheckAdjust { get; set; }
        public bool AllowCheckSave { get; set; }
        public bool AllowCCSave { get; set; }
        public bool AllowCashSale { get; set; }
        public bool AllowFraudSave { get; set; }
        public bool AllowGiftIssue { get; set; }
        public bool AllowGiftRedeem { get; set; }
        public bool AllowGiftBalance { get; set; }
        public bool AllowGiftAdjust { get; set; }
        public bool AllowGiftAddCard { get; set; }
        public bool AllowGiftEnroll { get; set; }
        public bool AllowGiftExpire { get; set; }
        public bool AllowGiftActivate { get; set; }
        public bool AllowGiftDeactivate { get; set; }
        public bool AllowEbtfsSale { get; set; }
        public bool AllowEbtfsReturn { get; set; }
        public bool AllowEbtfsVoucher { get; set; }
        public bool AllowEbtfsAuthOnly { get; set; }
        public bool AllowEbtfsVoid { get; set; }
        public bool AllowEbtfsBalance { get; set; }
        public bool AllowEbtcbCash { get; set; }
        public bool AllowEbtcbSale { get; set; }
        public bool AllowEbtcbVoid { get; set; }
        public bool AllowEbtcbAuthOnly { get; set; }
        public bool AllowEbtcbBalance { get; set; }
        public bool AllowEbtOnlineBalance { get; set; }
        public bool AllowEbtOnlineFsSale { get; set; }
        public bool AllowEbtOnlineCbSale { get; set; }
        public bool AllowEbtOnlineRefund { get; set; }
        public bool AllowEbtOnlineVoid { get; set; }
        public bool AllowEbtwAuthOnly { get; set; }
        public bool AllowEbtwBalance { get; set; }
        public bool AllowEbtwVoucher { get; set; }
        public bool AllowEbtwSale { get; set; }
        public bool AllowEbtwCapture { get; set; }
        public bool AllowEbtwCredit { get; set; }
        public bool AllowEbtwVoid { get; set; }
        /// <summary>
        /// AllowCCSettle sits apart from the other CC flags in this list, while the converters
        /// place it alphabetically among them; position in this list has no effect.
        /// </summary>
        public bool AllowCCSettle { get; set; }
        public bool AllowReportApproved { get; set; }
        public bool AllowReportOther { get; set; }
        public bool AllowReportAuth { get; set; }
        public bool AllowReportDeclined { get; set; }
        public bool AllowReportBatch { get; set; }
        public bool AllowReportTransaction { get; set; }
        public bool AllowReportTransactions { get; set; }
        public bool AllowReportEbtwAPL { get; set; }
        /// <summary>
        /// AllowReportAll is stored like every other flag; this class does not turn the other
        /// report flags on when it is true.
        /// </summary>
        public bool AllowReportAll { get; set; }
        public bool AllowReportGiftApproved { get; set; }
        public bool AllowReportGiftSummary { get; set; }
        public bool AllowReportGiftDetailed { get; set; }
        public bool AllowReportLiability { get; set; }
        public bool AllowReportNet { get; set; }
        public bool AllowReportRelated { get; set; }
        public bool AllowSummary { get; set; }
        public bool AllowGrantRecommendation { get; set; }
        public bool AllowGrantVoid { get; set; }
        public bool AllowEMVAID { get; set; }
        public bool AllowEMVCAPK { get; set; }
        public bool AllowOMXAdjust { get; set; }
        public bool AllowOMXUnhold { get; set; }
        public bool AllowOMXCancel { get; set; }
        public bool AllowOMXOrderInfo { get; set; }
        public bool AllowL3Add { get; set; }
        public bool AllowL3Del { get; set; }
        public bool AllowFraudReSubmit { get; set; }
        public bool AllowFraudSubmit { get; set; }
        public bool AllowFraudAdjust { get; set; }


        /// <summary>
        /// Builds a domain object from a DTO by straight copies, except KeyType, parsed from its
        /// string form, and Role, converted by ConvertType. The assignments are independent of one
        /// another, so their order does not matter unless a conversion throws, in which case the
        /// partly filled object is discarded and the exception reaches the caller.
        /// </summary>
        public static KeyDetails ConvertFromDto(KeyDetailsDto data)
        {
            KeyDetails ret = new KeyDetails();
            // A null DTO is not an error: the method returns a new KeyDetails with every property
            // at its default, all Allow flags false and no key type parsing attempted.
            if(data != null)
            {
                // Each line copies one value; the lines follow the DTO names alphabetically, and
                // that order carries no meaning.
                ret.AllowAvsOnly = data.Allow_AvsOnly;
                ret.AllowCashSale = data.Allow_Cash_Sale;
                ret.AllowCCAdjust = data.Allow_CC_Adjust;
                ret.AllowCCAuthClose = data.Allow_CC_AuthClose;
                ret.AllowCCAuthenticate = data.Allow_CC_Authenticate;
                ret.AllowCCAuthenticate3D = data.Allow_CC_Authenticate3D;
                ret.AllowCCAuthOnly = data.Allow_CC_AuthOnly;
                ret.AllowCCBalance = data.Allow_CC_Balance;
                ret.AllowCCCapture = data.Allow_CC_Capture;
                ret.AllowCCCredit = data.Allow_CC_Credit;
                ret.AllowCCCreditVoid = data.Allow_CC_CreditVoid;
                ret.AllowCCLookup = data.Allow_CC_Lookup;
                ret.AllowCCPostAuth = data.Allow_CC_PostAuth;
                ret.AllowCCRefund = data.Allow_CC_Refund;
                ret.AllowCCSale = data.Allow_CC_Sale;
                ret.AllowCCSave = data.Allow_CC_Save;
                ret.AllowCCSettle = data.Allow_CC_Settle;
                ret.AllowCCSplitCapture = data.Allow_CC_SplitCapture;
                ret.AllowCCUncapture = data.Allow_CC_Uncapture;
                ret.AllowCCVoid = data.Allow_CC_Void;
                ret.AllowCCVoidRefund = data.Allow_CC_VoidRefund;
                ret.AllowCCVoidRelease = data.Allow_CC_VoidRelease;
                ret.AllowCheckAdjust = data.Allow_Check_Adjust;
                ret.AllowCheckCredit = data.Allow_Check_Credit;
                ret.AllowCheckRefund = data.Allow_Check_Refund;
                ret.AllowCheckSale = data.Allow_Check_Sale;
                ret.AllowCheckSave = data.Allow_Check_Save;
                ret.AllowCheckVoid = data.Allow_Check_Void;
                ret.AllowCheckVoidRefund = data.Allow_Check_VoidRefund;
                ret.AllowEbtcbAuthOnly = data.Allow_Ebtcb_AuthOnly;
                ret.AllowEbtcbBalance = data.Allow_Ebtcb_Balance;
                ret.AllowEbtcbCash = data.Allow_Ebtcb_Cash;
                ret.AllowEbtcbSale = data.Allow_Ebtcb_Sale;
                ret.AllowEbtcbVoid = data.Allow_Ebtcb_Void;
                ret.AllowEbtfsAuthOnly = data.Allow_Ebtfs_AuthOnly;
                ret.AllowEbtfsBalance = data.Allow_Ebtfs_Balance;
                ret.AllowEbtfsReturn = data.Allow_Ebtfs_Return;
                ret.AllowEbtfsSale = data.Allow_Ebtfs_Sale;
                ret.AllowEbtfsVoid = data.Allow_Ebtfs_Void;
                ret.AllowEbtfsVoucher = data.Allow_Ebtfs_Voucher;
                ret.AllowEbtOnlineBalance = data.Allow_EbtOnline_Balance;
                ret.AllowEbtOnlineCbSale = data.Allow_EbtOnline_CbSale;
                ret.AllowEbtOnlineFsSale = data.Allow_EbtOnline_FsSale;
                ret.AllowEbtOnlineRefund = data.Allow_EbtOnline_Refund;
                ret.AllowEbtOnlineVoid = data.Allow_EbtOnline_Void;
                ret.AllowEbtwAuthOnly = data.Allow_Ebtw_AuthOnly;
                ret.AllowEbtwBalance = data.Allow_Ebtw_Balance;
                ret.AllowEbtwCapture = data.Allow_Ebtw_Capture;
                ret.AllowEbtwCredit = data.Allow_Ebtw_Credit;
                ret.AllowEbtwSale = data.Allow_Ebtw_Sale;
                ret.AllowEbtwVoid = data.Allow_Ebtw_Void;
                ret.AllowEbtwVoucher = data.Allow_Ebtw_Voucher;
                ret.AllowEMVAID = data.Allow_EMV_AID;
                ret.AllowEMVCAPK = data.Allow_EMV_CAPK;
                ret.AllowFraudAdjust = data.Allow_Fraud_Adjust;
                ret.AllowFraudReSubmit = data.Allow_Fraud_ReSubmit;
                ret.AllowFraudSave = data.Allow_Fraud_Save;
                ret.AllowFraudSubmit = data.Allow_Fraud_Submit;
                ret.AllowGiftActivate = data.Allow_Gift_Activate;
                ret.AllowGiftAddCard = data.Allow_Gift_AddCard;
                ret.AllowGiftAdjust = data.Allow_Gift_Adjust;
                ret.AllowGiftBalance = data.Allow_Gift_Balance;
                ret.AllowGiftDeactivate = data.Allow_Gift_Deactivate;
                ret.AllowGiftEnroll = data.Allow_Gift_Enroll;
                ret.AllowGiftExpire = data.Allow_Gift_Expire;
                ret.AllowGiftIssue = data.Allow_Gift_Issue;
                ret.AllowGiftRedeem = data.Allow_Gift_Redeem;
                ret.AllowGrantRecommendation = data.Allow_Grant_Recommendation;
                ret.AllowGrantVoid = data.Allow_Grant_Void;
                ret.AllowL3Add = data.Allow_L3Add;
                ret.AllowL3Del = data.Allow_L3Del;
                ret.AllowOMXAdjust = data.Allow_OMX_Adjust;
                ret.AllowOMXCancel = data.Allow_OMX_Cancel;
                ret.AllowOMXOrderInfo = data.Allow_OMX_OrderInfo;
                ret.AllowOMXUnhold = data.Allow_OMX_Unhold;
                ret.AllowReportAll = data.Allow_Report_All;
                ret.AllowReportApproved = data.Allow_Report_Approved;
                ret.AllowReportAuth = data.Allow_Report_Auth;
                ret.AllowReportBatch = data.Allow_Report_Batch;
                ret.AllowReportDeclined = data.Allow_Report_Declined;
                ret.AllowReportEbtwAPL = data.Allow_Report_EbtwAPL;
                ret.AllowReportGiftApproved = data.Allow_Report_GiftApproved;
                ret.AllowReportGiftDetailed = data.Allow_Report_GiftDetailed;
                ret.AllowReportGiftSummary = data.Allow_Report_GiftSummary;
                ret.AllowReportLiability = data.Allow_Report_Liability;
                ret.AllowReportNet = data.Allow_Report_Net;
                ret.AllowReportOther = data.Allow_Report_Other;
                ret.AllowReportRelated = data.Allow_Report_Related;
                ret.AllowReportTransaction = data.Allow_Report_Transaction;
                ret.AllowReportTransactions = data.Allow_Report_Transactions;
                ret.AllowSummary = data.Allow_Summary;
                ret.AllowTrnSignature = data.Allow_Trn_Signature;
                ret.ConvertVoidToIgnoreVoid = data.ConvertVoidToIgnoreVoid;
                ret.DDBModifiedBy = data.DDB_ModifiedBy;
                // DateTime is a value type, so the whole value, Kind included, is copied.
                ret.DDBModifiedDate = data.DDB_ModifiedDate;
                ret.DDBRevision = data.DDB_Revision;
                ret.EmailAlerts = data.Email_Alerts;
                ret.EmailAlertsOverrideTo = data.Email_AlertsOverrideTo;
                ret.EmailDefaultTo = data.Email_DefaultTo;
                ret.EmailFraudOrderDefaultTo = data.Email_FraudOrderDefaultTo;
                ret.EmailFraudOrderGuaranteed = data.Email_FraudOrderGuaranteed;
                ret.EmailFraudOrderGuaranteedOverrideTo = data.Email_FraudOrderGuaranteedOverrideTo;
                ret.EmailFraudOrderNonGuaranteed = data.Email_FraudOrderNonGuaranteed;
                ret.EmailFraudOrderNonGuaranteedOverrideTo = data.Email_FraudOrderNonGuaranteedOverrideTo;
                ret.EmailReceipts = data.Email_Receipts;
                ret.EmailReceiptsDeclinedTransactions = data.EmailReceipts_DeclinedTransactions;
                ret.EmailReceiptsOverrideTo = data.Email_ReceiptsOverrideTo;
                ret.Inactive = data.Inactive;
                ret.Index1 = data.Index1;
                ret.IsMasterKey = data.IsMasterKey;
                ret.Key2 = data.Key2;
                ret.KeyDescription = data.KeyDescription;
                // Throws NotSupportedException unless the string is exactly "standard", "ifields"
                // or "sso"; the match is case-sensitive, so "IFields" or a null KeyType fails and
                // no object is returned.
                ret.KeyType = KeyTypeExtension.Convert(data.KeyType);
                ret.MerchantEmailReceiptFrom = data.Merchant_EmailReceiptFrom;
                ret.MerchantEmailReceiptFromName = data.Merchant_EmailReceiptFromName;
                ret.Role = data.Role.ConvertType();
                ret.SendTransactionApprovedEmail = data.SendTransactionApprovedEmail;
                ret.SendTransactionNotApprovedEmail = data.SendTransactionNotApprovedEmail;
                ret.ShowGiftCardNumReportLiability = data.ShowGiftCardNum_ReportLiability;
                ret.WhiteListServerIPs = data.WhiteList_ServerIPs;
            }

            // Strings in the result refer to the DTO's instances; being immutable, they cannot
            // change through either object.
            return ret;

        }

        /// <summary>
        /// Mirror of ConvertFromDto: writes each property to its underscored DTO counterpart,
        /// turning KeyType back into its string and Role through ConvertToDto. A KeyDetails read
        /// from a DTO with KeyType "sso" comes back here with "sso".
        /// </summary>
        public static KeyDetailsDto ConvertToDto(KeyDetails data)
        {
            KeyDetailsDto ret = new KeyDetailsDto();
            // A null argument yields a freshly constructed KeyDetailsDto with nothing copied into
            // it, rather than null or an exception.
            if (data != null)
            {
                ret.Allow_AvsOnly = data.AllowAvsOnly;
                ret.Allow_Cash_Sale = data.AllowCashSale;
                ret.Allow_CC_Adjust = data.AllowCCAdjust;
                ret.Allow_CC_AuthClose = data.AllowCCAuthClose;
                ret.Allow_CC_Authenticate = data.AllowCCAuthenticate;
                ret.Allow_CC_Authenticate3D = data.AllowCCAuthenticate3D;
                ret.Allow_CC_AuthOnly = data.AllowCCAuthOnly;
                ret.Allow_CC_Balance = data.AllowCCBalance;
                ret.Allow_CC_Capture = data.AllowCCCapture;
                ret.Allow_CC_Credit = data.AllowCCCredit;
                ret.Allow_CC_CreditVoid = data.AllowCCCreditVoid;
                ret.Allow_CC_Lookup = data.AllowCCLookup;
                ret.Allow_CC_PostAuth = data.AllowCCPostAuth;
                ret.Allow_CC_Refund = data.AllowCCRefund;
                ret.Allow_CC_Sale = data.AllowCCSale;
                ret.Allow_CC_Save = data.AllowCCSave;
                ret.Allow_CC_Settle = data.AllowCCSettle;
                ret.Allow_CC_SplitCapture = data.AllowCCSplitCapture;
                ret.Allow_CC_Uncapture = data.AllowCCUncapture;
                ret.Allow_CC_Void = data.AllowCCVoid;
                ret.Allow_CC_VoidRefund = data.AllowCCVoidRefund;
                ret.Allow_CC_VoidRelease = data.AllowCCVoidRelease;
                ret.Allow_Check_Adjust = data.AllowCheckAdjust;
                ret.Allow_Check_Credit = data.AllowCheckCredit;
                ret.Allow_Check_Refund = data.AllowCheckRefund;
                ret.Allow_Check_Sale = data.AllowCheckSale;
                ret.Allow_Check_Save = data.AllowCheckSave;
                ret.Allow_Check_Void = data.AllowCheckVoid;
                ret.Allow_Check_VoidRefund = data.AllowCheckVoidRefund;
                ret.Allow_Ebtcb_AuthOnly = data.AllowEbtcbAuthOnly;
                ret.Allow_Ebtcb_Balance = data.AllowEbtcbBalance;
                ret.Allow_Ebtcb_Cash = data.AllowEbtcbCash;
                ret.Allow_Ebtcb_Sale = data.AllowEbtcbSale;
                ret.Allow_Ebtcb_Void = data.AllowEbtcbVoid;
                ret.Allow_Ebtfs_AuthOnly = data.AllowEbtfsAuthOnly;
                ret.Allow_Ebtfs_Balance = data.AllowEbtfsBalance;
                ret.Allow_Ebtfs_Return = data.AllowEbtfsReturn;
                ret.Allow_Ebtfs_Sale = data.AllowEbtfsSale;
                ret.Allow_Ebtfs_Void = data.AllowEbtfsVoid;
                ret.Allow_Ebtfs_Voucher = data.AllowEbtfsVoucher;
                ret.Allow_EbtOnline_Balance = data.AllowEbtOnlineBalance;
                ret.Allow_EbtOnline_CbSale = data.AllowEbtOnlineCbSale;
                ret.Allow_EbtOnline_FsSale = data.AllowEbtOnlineFsSale;
                ret.Allow_EbtOnline_Refund = data.AllowEbtOnlineRefund;
                ret.Allow_EbtOnline_Void = data.AllowEbtOnlineVoid;
                ret.Allow_Ebtw_AuthOnly = data.AllowEbtwAuthOnly;
                ret.Allow_Ebtw_Balance = data.AllowEbtwBalance;
                ret.Allow_Ebtw_Capture = data.AllowEbtwCapture;
                ret.Allow_Ebtw_Credit = data.AllowEbtwCredit;
                ret.Allow_Ebtw_Sale = data.AllowEbtwSale;
                ret.Allow_Ebtw_Void = data.AllowEbtwVoid;
                ret.Allow_Ebtw_Voucher = data.AllowEbtwVoucher;
                ret.Allow_EMV_AID = data.AllowEMVAID;
                ret.Allow_EMV_CAPK = data.AllowEMVCAPK;
                ret.Allow_Fraud_Adjust = data.AllowFraudAdjust;
                ret.Allow_Fraud_ReSubmit = data.AllowFraudReSubmit;
                ret.Allow_Fraud_Save = data.AllowFraudSave;
                ret.Allow_Fraud_Submit = data.AllowFraudSubmit;
                ret.Allow_Gift_Activate = data.AllowGiftActivate;
                ret.Allow_Gift_AddCard = data.AllowGiftAddCard;
                ret.Allow_Gift_Adjust = data.AllowGiftAdjust;
                ret.Allow_Gift_Balance = data.AllowGiftBalance;
                ret.Allow_Gift_Deactivate = data.AllowGiftDeactivate;
                ret.Allow_Gift_Enroll = data.AllowGiftEnroll;
                ret.Allow_Gift_Expire = data.AllowGiftExpire;
                ret.Allow_Gift_Issue = data.AllowGiftIssue;
                ret.Allow_Gift_Redeem = data.AllowGiftRedeem;
                ret.Allow_Grant_Recommendation = data.AllowGrantRecommendation;
                ret.Allow_Grant_Void = data.AllowGrantVoid;
                ret.Allow_L3Add = data.AllowL3Add;
                ret.Allow_L3Del = data.AllowL3Del;
                ret.Allow_OMX_Adjust = data.AllowOMXAdjust;
                ret.Allow_OMX_Cancel = data.AllowOMXCancel;
                ret.Allow_OMX_OrderInfo = data.AllowOMXOrderInfo;
                ret.Allow_OMX_Unhold = data.AllowOMXUnhold;
                ret.Allow_Report_All = data.AllowReportAll;
                ret.Allow_Report_Approved = data.AllowReportApproved;
                ret.Allow_Report_Auth = data.AllowReportAuth;
                ret.Allow_Report_Batch = data.AllowReportBatch;
                ret.Allow_Report_Declined = data.AllowReportDeclined;
                ret.Allow_Report_EbtwAPL = data.AllowReportEbtwAPL;
                ret.Allow_Report_GiftApproved = data.AllowReportGiftApproved;
                ret.Allow_Report_GiftDetailed = data.AllowReportGiftDetailed;
                ret.Allow_Report_GiftSummary = data.AllowReportGiftSummary;
                ret.Allow_Report_Liability = data.AllowReportLiability;
                ret.Allow_Report_Net = data.AllowReportNet;
                ret.Allow_Report_Other = data.AllowReportOther;
                ret.Allow_Report_Related = data.AllowReportRelated;
                ret.Allow_Report_Transaction = data.AllowReportTransaction;
                ret.Allow_Report_Transactions = data.AllowReportTransactions;
                ret.Allow_Summary = data.AllowSummary;
                ret.Allow_Trn_Signature = data.AllowTrnSignature;
                ret.ConvertVoidToIgnoreVoid = data.ConvertVoidToIgnoreVoid;
                ret.DDB_ModifiedBy = data.DDBModifiedBy;
                ret.DDB_ModifiedDate = data.DDBModifiedDate;
                ret.DDB_Revision = data.DDBRevision;
                ret.Email_Alerts = data.EmailAlerts;
                ret.Email_AlertsOverrideTo = data.EmailAlertsOverrideTo;
                ret.Email_DefaultTo = data.EmailDefaultTo;
                ret.Email_FraudOrderDefaultTo = data.EmailFraudOrderDefaultTo;
                ret.Email_FraudOrderGuaranteed = data.EmailFraudOrderGuaranteed;
                ret.Email_FraudOrderGuaranteedOverrideTo = data.EmailFraudOrderGuaranteedOverrideTo;
                ret.Email_FraudOrderNonGuaranteed = data.EmailFraudOrderNonGuaranteed;
                ret.Email_FraudOrderNonGuaranteedOverrideTo = data.EmailFraudOrderNonGuaranteedOverrideTo;
                ret.Email_Receipts = data.EmailReceipts;
                ret.EmailReceipts_DeclinedTransactions = data.EmailReceiptsDeclinedTransactions;
                ret.Email_ReceiptsOverrideTo = data.EmailReceiptsOverrideTo;
                ret.Inactive = data.Inactive;
                ret.Index1 = data.Index1;
                ret.IsMasterKey = data.IsMasterKey;
                ret.Key2 = data.Key2;
                ret.KeyDescription = data.KeyDescription;
                // Throws NotSupportedException for a KeyType outside the three named members, such
                // as a value cast from an integer, which abandons the half-filled DTO.
                ret.KeyType = KeyTypeExtension.ConvertToDto(data.KeyType);
                ret.Merchant_EmailReceiptFrom = data.MerchantEmailReceiptFrom;
                ret.Merchant_EmailReceiptFromName = data.MerchantEmailReceiptFromName;
                ret.Role = data.Role.ConvertToDto();
                ret.SendTransactionApprovedEmail = data.SendTransactionApprovedEmail;
                ret.SendTransactionNotApprovedEmail = data.SendTransactionNotApprovedEmail;
                ret.ShowGiftCardNum_ReportLiability = data.ShowGiftCardNumReportLiability;
                ret.WhiteList_ServerIPs = data.WhiteListServerIPs;
            }

            return ret;

        }
        /// <summary>
        /// Builds the smaller base DTO from seven values: revision, Index1, Key2, description, key
        /// type, role and server white list; email settings, Allow flags and the modified date and
        /// author are left out. data must not be null, as it is read here without a check.
        /// </summary>
        public static KeyDetailsBaseDto ConvertToKeyDetilsBaseDto(KeyDetails data)
        {
            var keyBase = new KeyDetailsBaseDto();
            keyBase.DDB_Revision = data.DDBRevision;
            keyBase.Index1 = data.Index1;
            keyBase.Key2 = data.Key2;
            keyBase.KeyDescription = data.KeyDescription;
            // Uses the same string mapping as ConvertToDto, so an unrecognized KeyType throws here
            // too.
            keyBase.KeyType = KeyTypeExtension.ConvertToDto(data.KeyType);
            keyBase.Role = data.Role.ConvertToDto();
            keyBase.WhiteList_ServerIPs = data.WhiteListServerIPs;

            return keyBase;
        }
    }
}
