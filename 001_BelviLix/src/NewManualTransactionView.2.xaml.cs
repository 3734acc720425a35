using BelviLix.Mobile.Domain;
using System.Reactive.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewManualTransactionView : BindableContentView<BaseNewTransactionViewModel>, IKeyboardHandler
    {
        private CKScrollView scroll;
        private CKGrid gridInScroll;
        private ChargeAmount amount;
        private TooltipFrame maxSalesTaxAmountTooltip;
        private TooltipMessageFrame tooltipMessageFrame;
        private Label previous;
        private Label next;
        private CKFrame cancelAllPopup;
        public CheckContetView CheckForm { get; private set; }
        public CreditCardContentView CreditCardForm { get; private set; }
        public CommonTransactionFieldsContentView CommonTransactionFieldsForm { get; private set; }

        public NewManualTransactionView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The clear-all confirmation shows while the view model asks for it.
        /// </summary>
        public override void SubscribeToViewModel()
        {
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        public override void UnsubscribeFromViewModel()
        {
            if (ViewModel != null) ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
        }

        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(BaseNewTransactionViewModel.ClearAllPopupVisible))
                cancelAllPopup.Opacity = ViewModel.ClearAllPopupVisible ? 1d : 0d;
        }

        public void OnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
        {
            ViewModel?.OnKeyboardEvent(keyboardHeight, keyboardOpen);
        }

        private void Previous_Tapped(object sender, System.EventArgs e) => Unfocus();

        private void Next_Tapped(object sender, System.EventArgs e) => Unfocus();

        /// <summary>
        /// One entry in the focus order for manual card entry: the field that has focus and its
        /// neighbours, so keyboard navigation can step backward or forward.
        /// </summary>
        private class FocusQueueItem
        {
            public FocusableTargetType Previous { get; }
            public FocusableTargetType Current { get; }
            public FocusableTargetType Next { get; }

            /// <summary>
            /// Holds the three targets as given and keeps them fixed.
            /// </summary>
            public FocusQueueItem(
                FocusableTargetType previous,
                FocusableTargetType current,
                FocusableTargetType next)
            {
                Previous = previous;
                Current = current;
                Next = next;
            }
        }
    }
}
