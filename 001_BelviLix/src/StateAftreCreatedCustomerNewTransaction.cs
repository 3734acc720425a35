/*
 * Carries the outcome of a new-transaction flow back to the page underneath.
 */
namespace BelviLix
{
    public class StateAftreCreatedCustomerNewTransaction
    {
        public bool ShouldLoadCustomer { get; set; }
        public bool ShouldShowTransactionHistory { get; set; }
        public Domain.Models.Customer Customer { get; set; }
    }
}
