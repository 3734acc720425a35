namespace BelviLix;

public class Customer_TransactionProcessedViewModel : TransactionProcessedViewModel
{
    private new async Task LoadEmailsOnInit()
    {
        base.LoadEmailsOnInit();
        var email = await CustomerService.GetEmail(TransactionResult!.CustomerNumber);

        if (email != null)
        {
            this.CheckIfEmailExists(email);
        }
    }
}
