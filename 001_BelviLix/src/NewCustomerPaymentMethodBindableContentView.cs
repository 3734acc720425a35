/*
 * Links the bank and card fields through NextPreviousElements and, each time the binding context
 * becomes a NewCustomerViewModel, moves focus to the field named by a matching FieldError value.
 * InitViewModel sets that context, which triggers the subscriptions.
 */
namespace BelviLix;

public partial class NewCustomerPaymentMethodBindableContentView
{
  public NewCustomerPaymentMethodBindableContentView()
  {
    InitializeComponent();
    accountNumber.NextPreviousElements = [ expirationDatePicker.GetDateEntry ];
    accountName.NextPreviousElements = [ routingNumber ];    
    routingNumber.NextPreviousElements = [accountNumber];
    cardNumber.NextPreviousElements = [ expirationDatePicker.GetDateEntry ];    
    
    // If the context is not a NewCustomerViewModel, each cast yields null and nothing subscribes.
    // Each filter passes one error kind, so AccountNameIncorrectLength focuses accountName.
    this.BindingContextChanged +=
      (_, _) =>
      {
        (this.BindingContext as NewCustomerViewModel)?.WhenAnyValue(x => x.FieldError)
                            .Where( x => x == NewCustomerFieldError.AccountNumberIncorrectLength)
                            .Subscribe(  _ => accountNumber.Focus());

        (this.BindingContext as NewCustomerViewModel)?.WhenAnyValue(x => x.FieldError)
                            .Where( x => x == NewCustomerFieldError.AccountNameIncorrectLength)
                            .Subscribe(  _ => accountName.Focus());

        (this.BindingContext as NewCustomerViewModel)?.WhenAnyValue(x => x.FieldError)
                            .Where( x => x == NewCustomerFieldError.RoutingNoIncorrectLength)
                            .Subscribe(  _ => routingNumber.Focus());

        (this.BindingContext as NewCustomerViewModel)?.WhenAnyValue(x => x.FieldError)
                            .Where( x => x == NewCustomerFieldError.CardNumberIncorrectLength)
                            .Subscribe(  _ => cardNumber.Focus());
      };
  }

  public void InitViewModel( NewCustomerViewModel viewModel )
  {
    // Assigning a different context raises BindingContextChanged, which attaches the focus
    // subscriptions.
    this.BindingContext = viewModel;
  }
}
