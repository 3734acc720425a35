/*
 * A form content view bound to CustomerNewTransactionViewModel that exposes its three account
 * fields (accountName, routingNumber, accountNumber) to keyboard scrolling and focus handling.
 * CreateKeyboardScroller registers the fields with a caller-supplied scroller. MapFrom and
 * MapElementFrom turn a FocusableTargetTypeForCustomerTransaction value into one of those fields,
 * and ReverseMapFrom turns a field back into its value.
 */
using System.Reactive.Linq;
using System.Reactive.Disposables;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class CustomerCheckNewTransactionContentView : BindableContentView<CustomerNewTransactionViewModel>
    {
        /// <summary>
        /// InitializeComponent builds the controls from the compiled XAML, so the named fields used
        /// by the mapping methods are null until it has run.
        /// </summary>
        public CustomerCheckNewTransactionContentView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds nothing to the base subscription; keep the base call if view-specific subscriptions
        /// are added here or removed in UnsubscribeFromViewModel.
        /// </summary>
        public override void SubscribeToViewModel()
        {
            base.SubscribeToViewModel();
        }

        public override void UnsubscribeFromViewModel()
        {
            base.UnsubscribeFromViewModel();
        }

        /// <summary>
        /// Fields are registered only on iOS; on other platforms the scroller comes back unchanged.
        /// Each field is paired with a lambda that reads its IsFocused when invoked, not when
        /// registered.
        /// </summary>
        public KeyboardScroller CreateKeyboardScroller(KeyboardScroller keyboardScroller)
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                keyboardScroller.Register(accountName, () => accountName.IsFocused);
                keyboardScroller.Register(routingNumber, () => routingNumber.IsFocused);
                keyboardScroller.Register(accountNumber, () => accountNumber.IsFocused);
            }

            return keyboardScroller;
        }

        /// <summary>
        /// Any enum value other than the three listed cases returns null, so callers must handle a
        /// missing target.
        /// </summary>
        public IFocusableTarget MapFrom (CustomerNewTransactionPage.FocusableTargetTypeForCustomerTransaction type)
        {
            switch (type)
            {
                case CustomerNewTransactionPage.FocusableTargetTypeForCustomerTransaction.AccountName:
                    return accountName;
                case CustomerNewTransactionPage.FocusableTargetTypeForCustomerTransaction.RoutingNumber:
                    return routingNumber;
                case CustomerNewTransactionPage.FocusableTargetTypeForCustomerTransaction.AccountNumber:
                    return accountNumber;
                default: return null;
            }
        }

        /// <summary>
        /// Matches by reference against the three fields; any other element gives null rather than
        /// a default enum value, hence the nullable return type.
        /// </summary>
        public CustomerNewTransactionPage.FocusableTargetTypeForCustomerTransaction? ReverseMapFrom (VisualElement el)
        {
            if (el == accountName) return CustomerNewTransactionPage.FocusableTargetTypeForCustomerTransaction.AccountName;
            else if (el == routingNumber) return CustomerNewTransactionPage.FocusableTargetTypeForCustomerTransaction.RoutingNumber;
            else if (el == accountNumber) return CustomerNewTransactionPage.FocusableTargetTypeForCustomerTransaction.AccountNumber;
            else return null;
        }

        /// <summary>
        /// The same mapping as MapFrom, typed as VisualElement for callers that need element
        /// members rather than the focus target.
        /// </summary>
        public VisualElement MapElementFrom (CustomerNewTransactionPage.FocusableTargetTypeForCustomerTransaction target)
        {
            switch (target)
            {
                case CustomerNewTransactionPage.FocusableTargetTypeForCustomerTransaction.AccountName:
                    return accountName;
                case CustomerNewTransactionPage.FocusableTargetTypeForCustomerTransaction.RoutingNumber:
                    return routingNumber;
                case CustomerNewTransactionPage.FocusableTargetTypeForCustomerTransaction.AccountNumber:
                    return accountNumber;
                default: return null;
            }
        }
    }
}
