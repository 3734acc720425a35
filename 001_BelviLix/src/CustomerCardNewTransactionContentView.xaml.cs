/*
 * A Xamarin.Forms content view, bound to a CustomerNewTransactionViewModel, that holds the fields
 * of a new card transaction form and exposes them to focus and keyboard handling. It maps six
 * focus target kinds to their controls and back, so that page-level code can move focus by kind
 * rather than by control. On iOS it registers the text-entry fields with a keyboard scroller. When
 * the view model raises its expiration-date event, the view asks the view model to open the date
 * picker and stores the direction reported back by the callback.
 */
using Plugin.Fingerprint;
using Plugin.Fingerprint.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerCardNewTransactionContentView : BindableContentView<CustomerNewTransactionViewModel>
    {
        /// <summary>
        /// Stays null until Android_DatePicker_OkClicked first runs, then keeps the most recent
        /// direction it was given; being public, other code can read it.
        /// </summary>
        public DatePickerFocusDirection? currentDatePickerFocusDirection;

        public CustomerCardNewTransactionContentView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The base subscription runs first; the extra handler routes the view model's
        /// expiration-date request back through this view, so the view can supply its own callback.
        /// </summary>
        public override void SubscribeToViewModel()
        {
            base.SubscribeToViewModel();
            ViewModel.OnExpirationDatePickerClick += ViewModel_OnExpirationDatePickerClick;
        }

        public override void UnsubscribeFromViewModel()
        {
            base.UnsubscribeFromViewModel();
        }

        #region iOS

        /// <summary>
        /// Each entry is registered with a predicate that reads its live IsFocused value. Only the
        /// five text fields are registered; the expiration date picker is not. On other platforms
        /// the scroller is returned untouched, and the same instance is returned either way.
        /// </summary>
        public KeyboardScroller CreateKeyboardScroller(KeyboardScroller keyboardScroller)
        {
            if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.iOS)
            {
                keyboardScroller.Register(cvvNewCard, () => cvvNewCard.IsFocused);
                keyboardScroller.Register(cvvExistingCard, () => cvvExistingCard.IsFocused);
                keyboardScroller.Register(cardholderName, () => cardholderName.IsFocused);
                keyboardScroller.Register(cardnumberField, () => cardnumberField.IsFocused);
                keyboardScroller.Register(authCode, () => authCode.IsFocused);
            }

            return keyboardScroller;
        }

        #endregion


        /// <summary>
        /// Without a default branch, a value outside the six listed cases falls through to the
        /// final null. For example, Cardnumber yields cardnumberField.
        /// </summary>
        public IFocusableTarget MapFrom(CustomerNewTransactionPage.FocusableTargetTypeForCustomerTransaction type)
        {
            switch (type)
            {
                case CustomerNewTransactionPage.FocusableTargetTypeForCustomerTransaction.Cardnumber:
                    return cardnumberField;
                case CustomerNewTransactionPage.FocusableTargetTypeForCustomerTransaction.ExpirationDate:
                    return expirationDatePicker;
                case CustomerNewTransactionPage.FocusableTargetTypeForCustomerTransaction.CvvNewCard:
                    return cvvNewCard;
                case CustomerNewTransactionPage.FocusableTargetTypeForCustomerTransaction.CvvExistCard:
                    return cvvExistingCard;
                case CustomerNewTransactionPage.FocusableTargetTypeForCustomerTransaction.CardholderName:
                    return cardholderName;
                case CustomerNewTransactionPage.FocusableTargetTypeForCustomerTransaction.AuthCode:
                    return authCode;
            }

            return null;
        }

        /// <summary>
        /// Compares by reference against each field in turn, so a null element or any control other
        /// than these six gives null. For example, passing authCode returns AuthCode.
        /// </summary>
        public CustomerNewTransactionPage.FocusableTargetTypeForCustomerTransaction? ReverseMapFrom(VisualElement el)
        {
            if (el == cardnumberField) return CustomerNewTransactionPage.FocusableTargetTypeForCustomerTransaction.Cardnumber;
            if (el == expirationDatePicker) return CustomerNewTransactionPage.FocusableTargetTypeForCustomerTransaction.ExpirationDate;
            if (el == cvvNewCard) return CustomerNewTransactionPage.FocusableTargetTypeForCustomerTransaction.CvvNewCard;
            if (el == cvvExistingCard) return CustomerNewTransactionPage.FocusableTargetTypeForCustomerTransaction.CvvExistCard;
            if (el == cardholderName) return CustomerNewTransactionPage.FocusableTargetTypeForCustomerTransaction.CardholderName;
            if (el == authCode) return CustomerNewTransactionPage.FocusableTargetTypeForCustomerTransaction.AuthCode;


            return null;
        }

        /// <summary>
        /// Gives the same control per case as MapFrom, typed as VisualElement for callers that need
        /// layout or focus members.
        /// </summary>
        public VisualElement MapElementFrom(CustomerNewTransactionPage.FocusableTargetTypeForCustomerTransaction target)
        {
            switch (target)
            {
                case CustomerNewTransactionPage.FocusableTargetTypeForCustomerTransaction.Cardnumber:
                    return cardnumberField;
                case CustomerNewTransactionPage.FocusableTargetTypeForCustomerTransaction.ExpirationDate:
                    return expirationDatePicker;
                case CustomerNewTransactionPage.FocusableTargetTypeForCustomerTransaction.AuthCode:
                    return authCode;
                case CustomerNewTransactionPage.FocusableTargetTypeForCustomerTransaction.CvvNewCard:
                    return cvvNewCard;
                case CustomerNewTransactionPage.FocusableTargetTypeForCustomerTransaction.CvvExistCard:
                    return cvvExistingCard;
                case CustomerNewTransactionPage.FocusableTargetTypeForCustomerTransaction.CardholderName:
                    return cardholderName;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Hands Android_DatePicker_OkClicked to the view model, which decides when, or whether, to
        /// invoke it.
        /// </summary>
        void ViewModel_OnExpirationDatePickerClick()
        {
            ViewModel.OpenDatePicker(Android_DatePicker_OkClicked);
        }

        /// <summary>
        /// Only records the direction; focus is not moved here, so any consumer has to read
        /// currentDatePickerFocusDirection afterwards.
        /// </summary>
        public void Android_DatePicker_OkClicked(DatePickerFocusDirection direction)
        {
            currentDatePickerFocusDirection = direction;
        }
    }
}
