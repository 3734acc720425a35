using System;

namespace BelviLix
{
    /// <summary>
    /// The SDK's keyed view: the keyboard, the card fields' events and the form options it resets.
    /// </summary>
    public partial class SDKManualView2
    {
        private IDeviceInfo DeviceInfo => KeyboardDeviceInfo.Current;

        private bool CreditCardInputComplete { get; set; }

        private void OnDismissKeyboardRequested() => DeviceInfo.CloseKeyboard();

        private void CanceledEventHandler(object sender, EventArgs e) => ViewModel?.CleanForm();

        private void OnCardNumberCompleted(object sender, EventArgs e) => CreditCardInputComplete = true;
    }

    public partial class NewManualCreditCardView
    {
        /// <summary>
        /// The card number was entered (its field let go with a number in it), or the form was cancelled.
        /// </summary>
        public event EventHandler CardNumberCompleted;
        public event EventHandler CancelAll;

        void CardNumberField_Unfocused(object sender, Xamarin.Forms.FocusEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(CardNumberField.Text))
                CardNumberCompleted?.Invoke(this, EventArgs.Empty);
        }

        public void Cancel() => CancelAll?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// The options of the keyed form a user picks: save the card, send the customer a receipt.
    /// </summary>
    public class ManualFormOptions
    {
        public SelectableOption IsToSaveCardButton { get; } = new SelectableOption();
        public SelectableOption IsCustomerReceiptButton { get; } = new SelectableOption();
    }

    public class SelectableOption : BaseViewModel
    {
        private bool _isSelected;

        public bool IsSelected { get => _isSelected; set => SetProperty(ref _isSelected, value); }
    }

    public abstract partial class AbstractManualViewModel
    {
        public ManualFormOptions ManualViewModel { get; } = new ManualFormOptions();
    }
}
