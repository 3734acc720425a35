using System.Xml.Serialization;

namespace BelviLix.Common
{
    /// <summary>
    /// None is the default (zero) value, so an unassigned CommandType reads as None.
    /// </summary>
    public enum CommandType 
    {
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
        CheckRefund
    }

    /// <summary>
    /// Cmds and CmdsAndDatapieces stay null until Initialize runs. Nothing else assigns them.
    /// </summary>
    public class Commands
    {
        public static string[] Cmds { get; private set; }
        public static string[] CmdsAndDatapieces { get; private set; }

        /// <summary>
        /// Each call replaces both arrays with new instances.
        /// </summary>
        public static void Initialize()
        {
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

            // This list holds exactly the strings that ConvertToType and ConvertFromTypeToString
            // handle. Change all three together.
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

        /// <summary>
        /// Matching is exact and case-sensitive, so "CC:SALE" gives None. Null and unknown strings
        /// also give None.
        /// </summary>
        public static CommandType ConvertToType(string xCommand)
        {
            CommandType type;
            switch (xCommand)
            {
                case "cc:sale":
                    type = CommandType.CCSale;
                    break;
                case "cc:refund":
                    type = CommandType.CCRefund;
                    break;
                case "cc:void":
                    type = CommandType.CCVoid;
                    break;
                case "cc:capture":
                    type = CommandType.CCCapture;
                    break;
                case "cc:authonly":
                    type = CommandType.CCAuthOnly;
                    break;
                case "cc:adjust":
                    type = CommandType.CCAdjust;
                    break;
                case "cc:postauth":
                    type = CommandType.CCPostAuth;
                    break;
                case "cc:credit":
                    type = CommandType.CCCredit;
                    break;
                case "check:sale":
                    type = CommandType.CheckSale;
                    break;
                case "check:refund":
                    type = CommandType.CheckRefund;
                    break;
                case "check:void":
                    type = CommandType.CheckVoid;
                    break;
                case "check:credit":
                    type = CommandType.CheckCredit;
                    break;
                default:
                    type = CommandType.None;
                    break;
            }

            return type;
        }

        /// <summary>
        /// Types without a string form, such as None, gift, report, save and settle types, return
        /// an empty string, never null.
        /// </summary>
        public static string ConvertFromTypeToString(CommandType command)
        {
            string commandString;
            switch (command)
            {
                case CommandType.CCSale:
                    commandString = "cc:sale";
                    break;
                case CommandType.CCRefund:
                    commandString = "cc:refund";
                    break;
                case CommandType.CCVoid:
                    commandString = "cc:void";
                    break;
                case CommandType.CCCapture:
                    commandString = "cc:capture";
                    break;
                case CommandType.CCAuthOnly:
                    commandString = "cc:authonly";
                    break;
                case CommandType.CCAdjust:
                    commandString = "cc:adjust";
                    break;
                case CommandType.CCPostAuth:
                    commandString = "cc:postauth";
                    break;
                case CommandType.CCCredit:
                    commandString = "cc:credit";
                    break;
                case CommandType.CheckSale:
                    commandString = "check:sale";
                    break;
                case CommandType.CheckRefund:
                    commandString = "check:refund";
                    break;
                case CommandType.CheckVoid:
                    commandString = "check:void";
                    break;
                case CommandType.CheckCredit:
                    commandString = "check:credit";
                    break;
                default:
                    commandString = string.Empty;
                    break;
            }

            return commandString;
        }
    }

    public enum DataPiece
    {
        Cardnumber,
        ExpirationDate,
        Amount,
        ReferenceNumber
    }
}
