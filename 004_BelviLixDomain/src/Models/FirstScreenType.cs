/*
 * Lists the screens the app can open on first; None is the zero default.
 */
namespace BelviLix.Domain.Models
{
    public enum FirstScreenType
    {
        None,
        Dashboard,
        Transactions,
        NewTransactions,
        Customers,
        RecurringSchedules,
        Batches,
        SendPaymentRequest
    }
}
