using BelviLix.Domain.Models;

namespace BelviLix.Domain.Args
{
    /// <summary>
    /// A check transaction: the account it draws on, or a stored token.
    /// </summary>
    public class CheckTransactionArgs : TokenTransactionArgs, ICheckTransactionArgs
    {
        public AccountType AccountType { get; set; }
        public string AccountName { get; set; }
        public string RoutingNumber { get; set; }
        public string AccountNumber { get; set; }
        public string DriversLicenseNumber { get; set; }

        public TransactionCheckViewModel TransactionCheckViewModel { get; } = new TransactionCheckViewModel();
    }
}
