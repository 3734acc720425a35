/*
 * Adds a third email lookup, from the recurring schedule service, after both inherited lookups
 * finish.
 */
namespace BelviLix;

public partial class Recurring_TransactionProcessedViewModel : Customer_TransactionProcessedViewModel
{    
    protected override async Task LoadEmailsOnInit()
    {
        await base.LoadEmailsOnInit();
        // Keyed by the same customer number.
        var email = await RecurringSheduleService.GetEmail(TransactionResult!.CustomerNumber);
        if (email != null)
            this.CheckIfEmailExists(email);
    }
}
