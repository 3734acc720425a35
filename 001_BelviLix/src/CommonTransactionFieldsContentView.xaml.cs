/*
 * Exposes the shared transaction form's receipt address entry to focus and keyboard handling. The
 * three mapping methods translate between FocusableTargetType values and that entry, returning
 * null for anything else.
 */
namespace BelviLix
{

    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CommonTransactionFieldsContentView : BindableContentView<BaseNewTransactionViewModel>
    {
        public CommonTransactionFieldsContentView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Adds to the caller's scroller and hands the same instance back, so calls can chain; on
        /// other platforms it comes back unchanged.
        /// </summary>
        public KeyboardScroller CreateKeyboardScroller(KeyboardScroller keyboardScroller)
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                keyboardScroller.Register(receiptAddress, () => receiptAddress.IsFocused);
            }

            return keyboardScroller;
        }
        public IFocusableTarget MapFrom(FocusableTargetType type)
        {
            switch (type)
            {
                case FocusableTargetType.ReceiptAddress: return receiptAddress;
            }

            return null;
        }

        /// <summary>
        /// Compares by reference with the entry, so any other element, including null, yields null.
        /// </summary>
        public FocusableTargetType? ReverseMapFrom(VisualElement el)
        {
            if (el == receiptAddress) return FocusableTargetType.ReceiptAddress;

            return null;
        }

        public VisualElement MapElementFrom(FocusableTargetType type)
        {
            switch (type)
            {
                case FocusableTargetType.ReceiptAddress: return receiptAddress;
            }

            return null;
        }
    }
}
