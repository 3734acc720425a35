/*
 * Chains amount to currency and currency to start through NextPreviousElements; InitViewModel
 * binds the shared NewCustomerViewModel.
 */
namespace BelviLix;

public partial class NewCustomerRecurringScheduleContentView
{
  public NewCustomerRecurringScheduleContentView()
  {
    InitializeComponent();
    amountField.NextPreviousElements = [currencyField];
    currencyField.NextPreviousElements = [start];
  }

  public void InitViewModel( NewCustomerViewModel viewModel )
  {
    this.BindingContext = viewModel;
  }
}
