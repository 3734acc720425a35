/*
 * Holds the account name, routing number and account number fields of a check form, bound to a
 * BaseNewTransactionViewModel. Its methods map FocusableTargetType values to these fields and
 * back, and register the fields with a keyboard scroller on iOS only.
 */
using Xamarin.Forms;

namespace BelviLix
{
    public partial class CheckContetView : BindableContentView<BaseNewTransactionViewModel>
    {
        public CheckContetView()
        {
            InitializeComponent();

        }

        public KeyboardScroller CreateKeyboardScroller(KeyboardScroller keyboardScroller)
        {
            // On any other platform the scroller is returned unchanged; each registration pairs a
            // field with a predicate that reports whether it has focus.
            if(Device.RuntimePlatform == "iOS"){
                keyboardScroller.Register(accountName, () => accountName.IsFocused);
                keyboardScroller.Register(routingNumber, () => routingNumber.IsFocused);
                keyboardScroller.Register(accountNumber, () => accountNumber.IsFocused);
            }
            return keyboardScroller;
        }

        public IFocusableTarget MapFrom(FocusableTargetType type)
        {
            switch (type)
            {
                case FocusableTargetType.AccountName:
                    return accountName;
                case FocusableTargetType.RoutingNumber:
                    return routingNumber;
                case FocusableTargetType.AccountNumber:
                    return accountNumber;
                default:
                    // Any other type yields null, so callers must check the result.
                    return null;
            }
        }

        public FocusableTargetType? ReverseMapFrom(VisualElement el)
        {
            // Inverse of MapElementFrom: the element returned for RoutingNumber maps back to
            // RoutingNumber, and any other element gives null.
            if (el == accountName)
                return FocusableTargetType.AccountName;
            else if (el == routingNumber)
                return FocusableTargetType.RoutingNumber;
            else if (el == accountNumber)
                return FocusableTargetType.AccountNumber;
            else
                return null;
        }

        public VisualElement MapElementFrom(FocusableTargetType type)
        {
            switch (type)
            {
                case FocusableTargetType.AccountName:
                    return accountName;
                case FocusableTargetType.RoutingNumber:
                    return routingNumber;
                case FocusableTargetType.AccountNumber:
                    return accountNumber;
                default:
                    return null;
            }
        }

    }
}
