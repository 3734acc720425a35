/*
 * Holds two write-only flags in private fields: whether to load the customer and whether to show
 * transaction history.
 */
namespace BelviLix;

public class StateAfterCreatedCustomerNewTransaction
{
    private bool _ShouldLoadCustomer;
    private bool _ShouldShowTransactionHistory;

    public bool ShouldLoadCustomer { set => _ShouldLoadCustomer = value; }
    public bool ShouldShowTransactionHistory { set => _ShouldShowTransactionHistory = value;
    }
}
