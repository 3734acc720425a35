using BelviLix.Common;
using BelviLix.Domain.Models;

namespace BelviLix
{
    /// <summary>
    /// Display names of the history's statuses, transaction types and payment types.
    /// </summary>
    public static class TransactionHistoryLocalization
    {
        public static string LocalizationStatus(TransactionHistoryStatus status)
            => status == TransactionHistoryStatus.None ? "" : status.ToString();

        public static string LocalizationTransactionType(TransactionType type) => type.ToString();

        public static string LocalizationPaymentType(PaymentType type)
            => type == PaymentType.CC ? "Credit Card" : type.ToString();
    }
}
