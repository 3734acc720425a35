using System.Linq;

namespace BelviLix
{
    /// <summary>
    /// The views InitializeComponent builds in code and the code reads again, and building them.
    /// </summary>
    public partial class NewManualTransactionView
    {
        private CKScrollView scroll;
        private CKGrid gridInScroll;
        private ChargeAmount amount;
        private TooltipFrame maxSalesTaxAmountTooltip;
        private CheckContetView CheckForm;
        private CreditCardContentView CreditCardForm;
        private CommonTransactionFieldsContentView CommonTransactionFieldsForm;
        private TooltipMessageFrame tooltipMessageFrame;
        private Label previous;
        private Label next;
        private CKFrame cancelAllPopup;

        public NewManualTransactionView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Previous and Next above the keyboard move the focus to the entry before or after the focused one.
        /// </summary>
        void Previous_Tapped(object sender, System.EventArgs e) => MoveFocus(-1);

        void Next_Tapped(object sender, System.EventArgs e) => MoveFocus(1);

        private void MoveFocus(int step)
        {
            var entries = gridInScroll.Descendants().OfType<Entry>().Where(e => e.IsVisible && e.IsEnabled).ToList();
            var index = entries.FindIndex(e => e.IsFocused) + step;
            if (index >= 0 && index < entries.Count)
                entries[index].Focus();
        }

        /// <summary>
        /// The form takes no action on the keyboard: its buttons follow the view model's keyboard state.
        /// </summary>
        public void OnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
        {
        }
    }
}
