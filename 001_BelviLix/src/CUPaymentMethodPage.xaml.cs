/*
 * Reacts to keyboard changes by padding the page's scroll view and centering the focused field,
 * and on each field's binding-context change fills its NextPreviousElements list, linking the card
 * fields and the bank-account fields in entry order.
 */
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls.Shapes;

namespace BelviLix;

public partial class CUPaymentMethodPage : IKeyboardHandler
{
  public void OnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
  {
    // Bottom padding is the keyboard height plus 20, so a height of 300 gives 320.
    this.scrollView.Padding = new(0,0,0, keyboardHeight + 20);
    if (keyboardOpen)
    {
      // Scrolls to the focused element's parent VisualElement; with no focused element nothing
      // scrolls.
      if (FocusedElement()?.GetParentOfType<VisualElement>() is { } focusedElement)
      {
        this.scrollView.ScrollToAsync(focusedElement, ScrollToPosition.Center, false);
      }
    }
  }

  void CardNumber_BindingContextChanged(object sender, EventArgs e)
  {
    this.cardnumberField.NextPreviousElements = [this.expirationDatePicker.GetDateEntry];
  }
  void ExpDate_BindingContextChanged(object sender, EventArgs e)
  {
    this.expirationDatePicker.NextPreviousElements = [this.cardnumberField, this.nameField];
  }
  void AccountName_BindingContextChanged(object sender, EventArgs e)
  {
    this.accountName.NextPreviousElements = [this.routingNumber];
  }

  void RoutingNumber_BindingContextChanged(object sender, EventArgs e)
  {
    this.routingNumber.NextPreviousElements = [this.accountNumber];
  }

  void AccountNumber_BindingContextChanged(object sender, EventArgs e)
  {
    this.accountNumber.NextPreviousElements = [this.addNewButton, this.routingNumber];
  }
}
