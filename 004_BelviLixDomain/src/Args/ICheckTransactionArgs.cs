using BelviLix.Domain.Models;
namespace BelviLix.Domain.Args
{
    /// <summary>
    /// This is a check transaction. It has bank account details and the token members from
    /// ITokenTransactionArgs.
    /// </summary>
    public interface ICheckTransactionArgs : IBaseTransactionArgs, ITokenTransactionArgs
    {
        AccountType AccountType { get; set; }
        string AccountName { get; set; }
        string RoutingNumber { get; set; }
        string AccountNumber { get; set; }
        string DriversLicenseNumber { get; set; }

        /// <summary>
        /// The check's amount and account as the check form holds them.
        /// </summary>
        TransactionCheckViewModel TransactionCheckViewModel { get; }
    }
}
