/*
 * Extends email loading at initialisation with a lookup of the transaction customer's email.
 */
namespace BelviLix;

public partial class Customer_TransactionProcessedViewModel : TransactionProcessedViewModel
{
    protected override async Task LoadEmailsOnInit()
    {
        await base.LoadEmailsOnInit();
        // Runs only after the base load completes; a null email is skipped.
        var email = await CustomerService.GetEmail(TransactionResult!.CustomerNumber);

        if (email != null)
        {
            this.CheckIfEmailExists(email);
        }
    }
}
