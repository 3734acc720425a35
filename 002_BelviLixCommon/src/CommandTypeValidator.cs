/*
 * Sorts gateway command types into groups: those needing a reference number, a card number or an
 * amount, plus the gift ones. Each string overload returns false for null or blank text. Otherwise
 * it converts the text with Commands.ConvertToType and applies the matching enum check.
 */
namespace BelviLix.Common
{
    /// <summary>
    /// Class with methods to validate command properties (like, is command command type requires reference number)
    /// </summary>
    public static class CommandTypeValidator
    {
        /// <summary>
        /// True for capture, void and refund. Aliases that share those values also match, such as
        /// Refund, VoidReferenceNumber and GoToRefundReasonPage.
        /// </summary>
        public static bool IsReferenceNumberCommand(CommandType type)
        {
            return type == CommandType.CCCapture ||
                       type == CommandType.CCVoid ||
                       type == CommandType.CCRefund;
        }

        public static bool IsReferenceNumberCommand(string xCommand)
        {
            if (string.IsNullOrWhiteSpace(xCommand))
                return false;

            CommandType type = Commands.ConvertToType(xCommand);
            return IsReferenceNumberCommand(type); 
        }


        /// <summary>
        /// True for sale, credit and auth-only. Charge and Authorize also count, since they are
        /// aliases of CCSale and CCAuthOnly.
        /// </summary>
        public static bool IsCardNumberCommand(CommandType type)
        {
            return type == CommandType.CCSale ||
                   type == CommandType.CCCredit ||
                   type == CommandType.CCAuthOnly;
        }

        public static bool IsCardNumberCommand(string xCommand)
        {
            if (string.IsNullOrWhiteSpace(xCommand))
                return false;

            CommandType type = Commands.ConvertToType(xCommand);
            return IsCardNumberCommand(type); 
        }

        /// <summary>
        /// This group has no string overload. GiftBalanceInquire matches through its shared value.
        /// </summary>
        public static bool IsCardNumberGiftCommand(CommandType command)
        {
            return command == CommandType.GiftBalance ||
                   command == CommandType.GiftIssue ||
                   command == CommandType.GiftRedeem;
        }

        public static bool IsAmountRequiredCommand(string xCommand)
        {
            if (string.IsNullOrWhiteSpace(xCommand))
                return false;

            CommandType type = Commands.ConvertToType(xCommand);
            return IsAmountRequiredCommand(type);
        }

        /// <summary>
        /// Eleven types need an amount. Void, capture, save, settle and the report types are not
        /// among them, so CCCapture, for example, gives false.
        /// </summary>
        public static bool IsAmountRequiredCommand(CommandType command)
        {
            return command == CommandType.CCSale ||
                   command == CommandType.CCAuthOnly ||
                   command == CommandType.CCAdjust ||
                   command == CommandType.CCPostAuth ||
                   command == CommandType.CCCredit ||
                   command == CommandType.CCRefund ||
                   command == CommandType.CheckSale ||
                   command == CommandType.CheckCredit ||
                   command == CommandType.CheckRefund ||
                   command == CommandType.GiftIssue ||
                   command == CommandType.GiftRedeem;
        }
    }
}
