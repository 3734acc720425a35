/*
 * Builds the check view and chains account name, routing number and account number through
 * NextPreviousElements.
 */
namespace BelviLix;

public partial class CustomerCheckNewTransactionContentView : INextPreviousElementRegistration
{
  public CustomerCheckNewTransactionContentView()
  {
    InitializeComponent();
    
    accountName.NextPreviousElements = [routingNumber];
    routingNumber.NextPreviousElements = [accountNumber];
  }
}
