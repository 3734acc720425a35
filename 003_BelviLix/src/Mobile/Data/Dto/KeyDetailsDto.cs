/*
 * Full key record: it extends KeyDetailsBaseDto with modification stamps, master and inactive
 * status, email settings and a long run of Allow_ permission flags. KeyResponseDto returns it as
 * Data, and KeyDeleteRequestDto sends it back as data, so a delete carries the whole record as it
 * was read. Every Allow_ member is a bool, so a new instance starts with all of them false.
 */
using System;

namespace BelviLix.Mobile.Data.Dto
{
    public class KeyDetailsDto : KeyDetailsBaseDto
    {
        /// <summary>
        /// Modification stamp: a parsed DateTime for when, and a plain string for who.
        /// </summary>
        public DateTime DDB_ModifiedDate { get; set; }
        public string DDB_ModifiedBy { get; set; }
        /// <summary>
        /// IsMasterKey and Inactive default to false on a new instance.
        /// </summary>
        public bool IsMasterKey { get; set; }
        public bool Inactive { get; set; }
        /// <summary>
        /// Email settings alternate between string values and bool switches, and each OverrideTo
        /// string sits next to the setting it goes with.
        /// </summary>
        public string Email_DefaultTo { get; set; }
        public string Email_Alerts { get; set; }
        public string Email_AlertsOverrideTo { get; set; }
        public string Email_FraudOrderDefaultTo { get; set; }
        public bool Email_FraudOrderNonGuaranteed { get; set; }
        public string Email_FraudOrderNonGuaranteedOverrideTo { get; set; }
        public bool Email_FraudOrderGuaranteed { get; set; }
        public string Email_FraudOrderGuaranteedOverrideTo { get; set; }
        /// <summary>
        /// Approved and not-approved transaction emails have separate flags, so one can be on while
        /// the other is off.
        /// </summary>
        public bool SendTransactionApprovedEmail { get; set; }
        public bool SendTransactionNotApprovedEmail { get; set; }
        public bool Email_Receipts { get; set; }
        public string Email_ReceiptsOverrideTo { get; set; }
        public string Merchant_EmailReceiptFrom { get; set; }
        public string Merchant_EmailReceiptFromName { get; set; }
        /// <summary>
        /// EmailReceipts_DeclinedTransactions is its own flag beside Email_Receipts, and neither
        /// one sets the other.
        /// </summary>
        public bool EmailReceipts_DeclinedTransactions { get; set; }
        /// <summary>
        /// ShowGiftCardNum_ReportLiability and ConvertVoidToIgnoreVoid are bool settings, not
        /// Allow_ permissions, even though they sit just before that run.
        /// </summary>
        public bool ShowGiftCardNum_ReportLiability { get; set; }
        public bool ConvertVoidToIgnoreVoid { get; set; }
        /// <summary>
        /// The Allow_ permission flags start here. They are grouped mostly by prefix (CC, Check,
        /// Gift, Ebtfs, Ebtcb, EbtOnline, Ebtw, Report, Grant, EMV, OMX, L3 and Fraud). A
        /// permission check reads one flag, and nothing in this class makes one flag imply another.
        /// </summary>
        public bool Allow_CC_Sale { get; set; }
        public bool Allow_Trn_Signature { get; set; }
        public bool Allow_CC_AuthOnly { get; set; }
        public bool Allow_CC_PostAuth { get; set; }
        public bool Allow_CC_Adjust { get; set; }
        public bool Allow_AvsOnly { get; set; }
        public bool Allow_CC_Capture { get; set; }
        public bool Allow_CC_SplitCapture { get; set; }
        public bool Allow_CC_AuthClose { get; set; }
        public bool Allow_CC_Uncapture { get; set; }
        public bool Allow_CC_Balance { get; set; }
        public bool Allow_CC_Void { get; set; }
        public bool Allow_CC_VoidRelease { get; set; }
        public bool Allow_CC_VoidRefund { get; set; }
        public bool Allow_CC_Refund { get; set; }
        public bool Allow_CC_Credit { get; set; }
        public bool Allow_CC_CreditVoid { get; set; }
        public bool Allow_CC_Authenticate { get; set; }
        public bool Allow_CC_Lookup { get; set; }
        public bool Allow_CC_Authenticate3D { get; set; }
        /// <summary>
        /// Check flags. Allow_Check_Save is followed by Allow_CC_Save, so not every CC flag sits in
        /// the CC group above.
        /// </summary>
        public bool Allow_Check_Sale { get; set; }
        public bool Allow_Check_Credit { get; set; }
        public bool Allow_Check_Void { get; set; }
        public bool Allow_Check_VoidRefund { get; set; }
        public bool Allow_Check_Refund { get; set; }
        public bool Allow_Check_Adjust { get; set; }
        public bool Allow_Check_Save { get; set; }
        public bool Allow_CC_Save { get; set; }
        /// <summary>
        /// Cash has a single flag. Allow_Fraud_Save sits here, apart from the other Fraud flags
        /// near the end.
        /// </summary>
        public bool Allow_Cash_Sale { get; set; }
        public bool Allow_Fraud_Save { get; set; }
        public bool Allow_Gift_Issue { get; set; }
        public bool Allow_Gift_Redeem { get; set; }
        public bool Allow_Gift_Balance { get; set; }
        public bool Allow_Gift_Adjust { get; set; }
        public bool Allow_Gift_AddCard { get; set; }
        public bool Allow_Gift_Enroll { get; set; }
        public bool Allow_Gift_Expire { get; set; }
        public bool Allow_Gift_Activate { get; set; }
        public bool Allow_Gift_Deactivate { get; set; }
        /// <summary>
        /// The Ebt groups use four different prefixes (Ebtfs, Ebtcb, EbtOnline and Ebtw), each with
        /// its own flags, so allowing an operation in one group leaves the same operation in the
        /// others false.
        /// </summary>
        public bool Allow_Ebtfs_Sale { get; set; }
        public bool Allow_Ebtfs_Return { get; set; }
        public bool Allow_Ebtfs_Voucher { get; set; }
        public bool Allow_Ebtfs_AuthOnly { get; set; }
        public bool Allow_Ebtfs_Void { get; set; }
        public bool Allow_Ebtfs_Balance { get; set; }
        public bool Allow_Ebtcb_Cash { get; set; }
        public bool Allow_Ebtcb_Sale { get; set; }
        public bool Allow_Ebtcb_Void { get; set; }
        public bool Allow_Ebtcb_AuthOnly { get; set; }
        public bool Allow_Ebtcb_Balance { get; set; }
        public bool Allow_EbtOnline_Balance { get; set; }
        public bool Allow_EbtOnline_FsSale { get; set; }
        public bool Allow_EbtOnline_CbSale { get; set; }
        public bool Allow_EbtOnline_Refund { get; set; }
        public bool Allow_EbtOnline_Void { get; set; }
        public bool Allow_Ebtw_AuthOnly { get; set; }
        public bool Allow_Ebtw_Balance { get; set; }
        public bool Allow_Ebtw_Voucher { get; set; }
        public bool Allow_Ebtw_Sale { get; set; }
        public bool Allow_Ebtw_Capture { get; set; }
        public bool Allow_Ebtw_Credit { get; set; }
        public bool Allow_Ebtw_Void { get; set; }
        /// <summary>
        /// Allow_CC_Settle also stands apart from the CC group.
        /// </summary>
        public bool Allow_CC_Settle { get; set; }
        /// <summary>
        /// Report flags. Allow_Report_All is a bool like the rest, and nothing in this class makes
        /// it set the others.
        /// </summary>
        public bool Allow_Report_Approved { get; set; }
        public bool Allow_Report_Other { get; set; }
        public bool Allow_Report_Auth { get; set; }
        public bool Allow_Report_Declined { get; set; }
        public bool Allow_Report_Batch { get; set; }
        public bool Allow_Report_Transaction { get; set; }
        public bool Allow_Report_Transactions { get; set; }
        public bool Allow_Report_EbtwAPL { get; set; }
        public bool Allow_Report_All { get; set; }
        public bool Allow_Report_GiftApproved { get; set; }
        public bool Allow_Report_GiftSummary { get; set; }
        public bool Allow_Report_GiftDetailed { get; set; }
        public bool Allow_Report_Liability { get; set; }
        public bool Allow_Report_Net { get; set; }
        public bool Allow_Report_Related { get; set; }
        /// <summary>
        /// Allow_Summary lacks the Report_ prefix, although it sits after the report flags.
        /// </summary>
        public bool Allow_Summary { get; set; }
        public bool Allow_Grant_Recommendation { get; set; }
        public bool Allow_Grant_Void { get; set; }
        public bool Allow_EMV_AID { get; set; }
        public bool Allow_EMV_CAPK { get; set; }
        public bool Allow_OMX_Adjust { get; set; }
        public bool Allow_OMX_Unhold { get; set; }
        public bool Allow_OMX_Cancel { get; set; }
        public bool Allow_OMX_OrderInfo { get; set; }
        public bool Allow_L3Add { get; set; }
        public bool Allow_L3Del { get; set; }
        /// <summary>
        /// These flags, plus Allow_Fraud_Save above, make up the Fraud group.
        /// </summary>
        public bool Allow_Fraud_ReSubmit { get; set; }
        public bool Allow_Fraud_Submit { get; set; }
        public bool Allow_Fraud_Adjust { get; set; }
    }
}
