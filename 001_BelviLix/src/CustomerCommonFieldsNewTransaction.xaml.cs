/*
 * Links the customer transaction page to this view's recipient email field: it maps the
 * RecipientEmail focus target to that field and back, and registers the field with a keyboard
 * scroller on iOS.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace BelviLix
{
    using CustomerFocusableTargetType = CustomerNewTransactionPage.FocusableTargetTypeForCustomerTransaction;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerCommonFieldsNewTransaction : BindableContentView<CustomerNewTransactionViewModel>
    {
        public CustomerCommonFieldsNewTransaction()
        {
            InitializeComponent();
        }

        public override void SubscribeToViewModel()
        {
            base.SubscribeToViewModel();
        }

        public override void UnsubscribeFromViewModel()
        {
            base.UnsubscribeFromViewModel();
        }
        /// <summary>
        /// Only iOS registers anything, and the check reads whether the field has focus; the same
        /// scroller is returned either way.
        /// </summary>
        public KeyboardScroller CreateKeyboardScroller(KeyboardScroller keyboardScroller)
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                keyboardScroller.Register(receiptAddressContainer, () => receiptAddress.IsFocused);
            }

            return keyboardScroller;
        }
        /// <summary>
        /// Any target other than RecipientEmail yields null.
        /// </summary>
        public IFocusableTarget MapFrom(CustomerFocusableTargetType type)
        {
            switch (type)
            {
                case CustomerFocusableTargetType.RecipientEmail:
                    return receiptAddress;
            }

            return null;
        }


        /// <summary>
        /// Matches by reference, so only this exact field instance gives RecipientEmail, and any
        /// other element gives null.
        /// </summary>
        public CustomerFocusableTargetType? ReverseMapFrom(VisualElement el)
        {
            if (ReferenceEquals(el, receiptAddress))
            {
                return CustomerFocusableTargetType.RecipientEmail;
            }

            return null;
        }


        /// <summary>
        /// Same mapping as MapFrom, typed as VisualElement.
        /// </summary>
        public VisualElement MapElementFrom(CustomerFocusableTargetType target)
        {
            switch (target)
            {
                case CustomerFocusableTargetType.RecipientEmail:
                    return receiptAddress;
            }

            return null;
        }
    }
}
