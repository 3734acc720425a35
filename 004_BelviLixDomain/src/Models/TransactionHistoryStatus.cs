/*
 * Lists transaction history statuses; None is zero, the default value.
 */
namespace BelviLix.Domain.Models
{
    public enum TransactionHistoryStatus
    {
        None,
        Approved,
        Declined,
        Error,
        InProcess,
        Held,
        Refunded
    }
}
