/*
 * Builds the card-transaction view and fills each field's NextPreviousElements list; the date
 * picker's list holds three fields and the new-card CVV list is empty.
 */
namespace BelviLix;

public partial class CustomerCardNewTransactionContentView : INextPreviousElementRegistration
{
    public CustomerCardNewTransactionContentView()
  {
    InitializeComponent();
    this.cardholderName.NextPreviousElements = [ this.cardnumberField ];
    this.cardnumberField.NextPreviousElements = [ this.expirationDatePicker.GetDateEntry ];
    this.cvvNewCard.NextPreviousElements = [ ];
    this.expirationDatePicker.NextPreviousElements = [ this.cardholderName, this.cvvExistingCard, this.cvvNewCard ];
  }
}
