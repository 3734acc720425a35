/*
 * Screens a user's access is checked against. Explicit numbers keep stored or sent values stable,
 * and Unknown is 0, the default.
 */
namespace BelviLix
{
    public enum PermissionType
    {
        Unknown = 0,
        NewTransaction = 1,
        TransactionHistory = 2,
        TransactionHistoryDetails = 3,
        Dashboard = 4,
        Customers = 5,
        CustomerDetails = 6,
        NewCustomer = 7,
        NewTransactionForCustomer = 8,
        Settings = 9,
        Batch = 10,
        RecurringSchedules = 11,
        SendPaymentRequest = 12
    }
}
