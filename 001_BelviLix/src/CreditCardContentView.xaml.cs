/*
 * A credit card entry view for a new transaction, bound to a BaseNewTransactionViewModel.
 * SubscribeToViewModel connects view-model events to handlers here and connects the expiration
 * date picker's events to the view-model, and UnsubscribeFromViewModel removes most of those
 * links. The focus helpers convert between FocusableTargetType values and the view's input
 * controls, so code working with the enum can reach a real control. On iOS, CreateKeyboardScroller
 * registers the fields with a keyboard scroller.
 */
using BelviLix.Domain;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreditCardContentView : BindableContentView<BaseNewTransactionViewModel>
    {
        /// <summary>
        /// Null until the Android OK callback first runs, then holds the last direction it was
        /// given.
        /// </summary>
        public DatePickerFocusDirection? currentDatePickerFocusDirection = null;

        public CreditCardContentView()
        {
            InitializeComponent();
        }

        public override void SubscribeToViewModel()
        {
            ViewModel.OnExpirationDatePickerClick += ViewModel_OnExpirationDatePickerClick;
            ViewModel.OnPreselectDateChanged += iOSSetPreselectDate;

            expirationDatePicker.DateSelected += ViewModel.ExpirationDateSelectedEvent;
            // Assigned with = rather than +=, so any earlier delegate is replaced;
            // UnsubscribeFromViewModel clears it by setting null.
            expirationDatePicker.DateChanged = ViewModel.DateChanged;

            cardnumberField.InputField.Focused += CardNumberField_Focused;
        }

        private void CardNumberField_Focused(object sender, FocusEventArgs e)
        {
            // The check reads InputField.Text but the length comes from cardnumberField.Text; for
            // text of length 4 the position set is 5.
            if (cardnumberField?.InputField?.Text != null)
                cardnumberField.InputField.CursorPosition = cardnumberField.Text.Length + 1;
        }

        public override void UnsubscribeFromViewModel()
        {
            // The view-model handlers are removed only when a view-model exists, but DateChanged
            // is cleared either way.
            if (ViewModel != null)
            {
                ViewModel.OnExpirationDatePickerClick -= ViewModel_OnExpirationDatePickerClick;
                ViewModel.OnPreselectDateChanged -= iOSSetPreselectDate;

                expirationDatePicker.DateSelected -= ViewModel.ExpirationDateSelectedEvent;
            }

            expirationDatePicker.DateChanged = null;
        }

        private void ViewModel_OnExpirationDatePickerClick()
        {
            // Passes Android_DatePicker_OkClicked as the callback, so the direction reported by
            // the picker ends up in currentDatePickerFocusDirection.
            ViewModel.OpenDatePicker(Android_DatePicker_OkClicked);
        }

        private void iOSSetPreselectDate()
        {
            // On other platforms the preselect change is ignored.
            if (Device.RuntimePlatform == Device.iOS)
            {
                expirationDatePicker.PreselectDate = ViewModel.PreselectedExpirationDate;
            }
        }

        public void Android_DatePicker_OkClicked(DatePickerFocusDirection direction)
        {
            currentDatePickerFocusDirection = direction;
        }

        public KeyboardScroller CreateKeyboardScroller(KeyboardScroller keyboardScroller)
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                // Each predicate tells the scroller whether its element currently has focus; the
                // card number registers its container but tests the inner field's focus.
                keyboardScroller.Register(cvv, () => cvv.IsFocused);
                keyboardScroller.Register(cardnumberContainer, () => cardnumberField.IsFocused);
                keyboardScroller.Register(cardholderName, () => cardholderName.IsFocused);
                keyboardScroller.Register(zipcode, () => zipcode.IsFocused);
                keyboardScroller.Register(address, () => address.IsFocused);
                keyboardScroller.Register(referenceNumber, () => referenceNumber.IsFocused);
            }
            // Returns the same instance it was given, unchanged on non-iOS platforms.
            return keyboardScroller;
        }

        /// <summary>
        /// Returns the same control as MapElementFrom for every value, typed as IFocusableTarget;
        /// unlisted values give null.
        /// </summary>
        public IFocusableTarget MapFrom(FocusableTargetType type)
        {
            switch (type)
            {
                case FocusableTargetType.Cardnumber: return cardnumberField;
                case FocusableTargetType.ExpirationDate: return expirationDatePicker;
                case FocusableTargetType.Cvv: return cvv;
                case FocusableTargetType.CardholderName: return cardholderName;
                case FocusableTargetType.Address: return address;
                case FocusableTargetType.ZipCode: return zipcode;
                case FocusableTargetType.ReferenceNumber: return referenceNumber;
                default: return null;
            }
        }

        public FocusableTargetType? ReverseMapFrom(VisualElement el)
        {
            // Compares by reference against each known control, so only these exact instances map
            // to a type; anything else gives null.
            if (el == cardnumberField) return FocusableTargetType.Cardnumber;
            else if (el == expirationDatePicker) return FocusableTargetType.ExpirationDate;
            else if (el == cvv) return FocusableTargetType.Cvv;
            else if (el == cardholderName) return FocusableTargetType.CardholderName;
            else if (el == address) return FocusableTargetType.Address;
            else if (el == zipcode) return FocusableTargetType.ZipCode;
            else if (el == referenceNumber) return FocusableTargetType.ReferenceNumber;
            else return null;
        }

        public VisualElement MapElementFrom(FocusableTargetType type)
        {
            switch (type)
            {
                case FocusableTargetType.Cardnumber: return cardnumberField;
                case FocusableTargetType.ExpirationDate: return expirationDatePicker;
                case FocusableTargetType.Cvv: return cvv;
                case FocusableTargetType.CardholderName: return cardholderName;
                case FocusableTargetType.Address: return address;
                case FocusableTargetType.ZipCode: return zipcode;
                case FocusableTargetType.ReferenceNumber: return referenceNumber;
                default: return null;
            }
        }
    }
}
