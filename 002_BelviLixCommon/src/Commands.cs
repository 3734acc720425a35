/*
 * Defines the command enum, the static name tables that Commands.Initialize fills, and the
 * DataPiece kinds. Later enum names are aliases that share the value of an earlier member. Code
 * comparing CommandType values therefore treats an alias as the same command, so Charge equals
 * CCSale.
 */
using System.Xml.Serialization;

namespace BelviLix.Common
{
    public enum CommandType 
    {
        /// <summary>
        /// First member with value 0, so it is the default of an unset CommandType. Ignore is an
        /// alias of it.
        /// </summary>
        None,
        OOSValidate,
        CCSale,
        CCVoid,
        CCCredit,
        CCAdjust,
        CCRefund,
        CCCapture,
        CCAuthOnly,
        CCVoidRelease,
        CCSave,
        CCPostAuth,
        CCSettle,
        GiftRedeem,
        GiftIssue,
        GiftBalance,
        ReportTransactions,
        ReportTransaction,
        ReportAll,
        ReportRelated,
        ReportApproved,
        ReportDeclined,
        ReportBatch,
        CheckSale,
        CheckCredit,
        CheckSave,
        CheckVoid,
        CheckRefund,
        // the reports of the reader's EMV data (EmvResponseParser.GetCommandType)
        SUCCESS_REPORT,
        TRANS_FAILURE,
        SET_PAYMENT_METHOD,
        EXTERNAL_REQUEST,
        // the names the domain and app call the gateway commands by
        Sale = CCSale,
        Credit = CCCredit,
        Refund = CCRefund,
        Void = CCVoid,
        Capture = CCCapture,
        Save = CCSave,
        AuthOnly = CCAuthOnly,
        Authorize = CCAuthOnly,
        Charge = CCSale,
        AuthOnlyAdjust = CCPostAuth,
        VoidReferenceNumber = CCRefund,
        GiftBalanceInquire = GiftBalance,
        // the names the new-transaction settings call them by: no default type, the capture of an auth, the batch close
        Ignore = None,
        CaptureAuth = CCCapture,
        Batch = CCSettle,
        // the customer flow's first command: the refund's reason is asked first
        GoToRefundReasonPage = CCRefund
    }

    public sealed partial class Commands
    {
        /// <summary>
        /// Both arrays stay null until Initialize runs, and only this class can replace them.
        /// </summary>
        public static string[] Cmds { get; private set; }
        public static string[] CmdsAndDatapieces { get; private set; }

        /// <summary>
        /// Must run before Cmds or CmdsAndDatapieces is read. Each call builds fresh arrays.
        /// </summary>
        public static void Initialize()
        {
            // Holds 44 names, each starting with "x" or "cmd", among them the EMV fields.
            CmdsAndDatapieces = new[] {
                "cmdStatus",
				"xIS",
				"cmdResponse",
				"xApprovedAmount",
				"xAvailableAmount",
				"xTransactionAmount",
				"xTip",
				"xAuthCode",
				"xBatch",
				"xRIN",
				"xAvsResultCode",
				"xAvsResult",
				"xCvvResultCode",
				"xCvvResult",
				"xToken",
				"xMaskedCardNumber",
				"xCardType",
				"xAmountDue",
				"xName",
				"xInvoice",
				"xPacketsPending",
				"xStatus",
				"xError",
				"xErrorCode",
				"xAiite",
				"xCommand",
				"xEmvIad",
				"xEmvArqc",
				"xEmvCid",
				"xEmvSeqNum",
				"xEmvAppId",
				"xEmvAppLabel",
				"xEmvAppPrefName",
				"xEmvTvr",
				"xEmvTsi",
				"xEmvTxnType",
				"xEmvUnpreNum",
				"xEmvVersion",
				"xCurrency",
				"xEntryMethod",
				"xRefNumCurrent",
				"xChecksum",
				"cmdValue",
                "xCheckValue"
            };

            // Twelve "group:action" names: eight cc and four check. No gift command is listed,
            // even though CommandType has gift members.
            Cmds = new[] {
                "cc:sale",
                "cc:refund",
                "cc:void",
                "cc:capture",
                "cc:authonly",
                "cc:adjust",
                "cc:postauth",
                "cc:credit",
                "check:sale",
                "check:refund",
                "check:void",
                "check:credit"
            };
        }
    }

    /// <summary>
    /// Four values numbered 0 to 3, so an unset DataPiece reads as Cardnumber.
    /// </summary>
    public enum DataPiece
    {
        Cardnumber,
        ExpirationDate,
        Amount,
        ReferenceNumber
    }
}
