/*
 * A manual-entry view that requests keyboard dismissal when its scroll area is tapped or scrolled,
 * or when the grid's IsEnabled property changes. On unsubscribe, it unsubscribes the amount
 * control and clears CreditCardInputComplete. It then resets the save-card and receipt selections,
 * calls OnCardRead, and removes the CreditCardTransactionFields handlers before the base cleanup.
 */
namespace BelviLix;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SDKManualView2 : BindableContentView<AbstractManualViewModel>
{
    public void FocusCardnumberDelegate()
    {
        if (ViewModel != null)
        {
            ViewModel.DeviceInfo.CloseKeyboard();
            amount.TryFocus();
            ViewModel.DeviceInfo.OpenKeyboard();
        }
    }

    public SDKManualView2()
    {
        InitializeComponent();

        var tapGestureRecognizer = new TapGestureRecognizer();
        tapGestureRecognizer.Tapped += (s, e) =>
        {
            DeviceInfo.OnDismissKeyboardRequested();
        };
        scroll.GestureRecognizers.Add(tapGestureRecognizer);
    }

    public override void DetachBindingContextAndViewModel()
    {
        base.DetachBindingContextAndViewModel();
    }

    void Scroll_Scrolled(object? sender, ScrolledEventArgs e)
    {
        // Unlike the tap handler, scroll dismissal goes through InvokeRunOnContextual rather than
        // being called directly.
        DeviceInfo.InvokeRunOnContextual(OnDismissKeyboardRequested);
    }

	void GridInScroll_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Only IsEnabled changes trigger dismissal; changes to any other property are ignored.
        if (e.PropertyName == "IsEnabled")
        {
            DeviceInfo.OnDismissKeyboardRequested();
        }
    }
    public override void SubscribeToViewModel()
	{
        base.SubscribeToViewModel();
        
	}

    
	public override void UnsubscribeFromViewModel()
	{
		if (ViewModel != null)
		{
            // The amount control is asserted non-null before its own view-model subscriptions are
            // removed.
            amount.AssertNotNull().UnsubscribeFromViewModel();
            {
                CreditCardInputComplete = default;

                ViewModel.ManualViewModel.IsToSaveCardButton.IsSelected = false;
                ViewModel.ManualViewModel.IsCustomerReceiptButton.IsSelected = false;

                DeviceInfo.OnCardRead();

                // Each handler removal is guarded separately, so a null
                // CreditCardTransactionFields skips both removals without throwing.
                if (CreditCardTransactionFields != null)
                {
                    CreditCardTransactionFields.CancelAll -= CanceledEventHandler;
                }

                if (CreditCardTransactionFields != null)
                {
                    CreditCardTransactionFields.CardNumberCompleted -= OnCardNumberCompleted;
                }
            }
        }

        base.UnsubscribeFromViewModel();
    }
}
