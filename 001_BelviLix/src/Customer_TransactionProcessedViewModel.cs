namespace BelviLix;

public partial class Customer_TransactionProcessedViewModel : TransactionProcessedViewModel
{
    protected new async Task LoadEmailsOnInit()
    {
        base.LoadEmailsOnInit();
        // TransactionResult must be set here; a null email skips the check.
        var email = await CustomerService.GetEmail(TransactionResult!.CustomerNumber);

        if (email != null)
        {
            this.CheckIfEmailExists(email);
        }
    }
}
