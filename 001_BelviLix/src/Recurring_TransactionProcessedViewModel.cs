namespace BelviLix;

public partial class Recurring_TransactionProcessedViewModel : Customer_TransactionProcessedViewModel
{    
    /// <summary>
    /// Hides the customer version and looks the email up through the recurring schedule service.
    /// </summary>
    private new async Task LoadEmailsOnInit()
    {
        base.LoadEmailsOnInit();
        var email = await RecurringSheduleService.GetEmail(TransactionResult!.CustomerNumber);
        // A null email skips the existence check.
        if (email != null)
            this.CheckIfEmailExists(email);
    }
}
