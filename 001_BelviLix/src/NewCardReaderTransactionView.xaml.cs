/*
 * Xamarin.Forms view for a new card-reader transaction that, on Android only, adds bottom margin
 * to its button while the on-screen keyboard is open.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewCardReaderTransactionView : BindableContentView<BaseNewTransactionViewModel>, IKeyboardHandler {
        public NewCardReaderTransactionView() {
            InitializeComponent();
        }

        public void OnKeyboardEvent(double keyboardHeight, bool keyboardOpen) {
            if (Device.RuntimePlatform == "Android") {
                // Open keyboard gives a 15-unit bottom margin; closing resets every side to zero.
                button.Margin = keyboardOpen ? new Thickness(0,0,0,15) : new Thickness(0); ;
            }
        }
    }
}
