/*
 * Adds no behavior of its own; with no argument, the starting amount is 0.
 */
namespace BelviLix;

public class Recurring_ChargeAmountViewModel : Customer_ChargeAmountViewModel
{
    public Recurring_ChargeAmountViewModel() : this(0)
    {

    }
    public Recurring_ChargeAmountViewModel(double amount) : base(amount)
    {

    }
}
