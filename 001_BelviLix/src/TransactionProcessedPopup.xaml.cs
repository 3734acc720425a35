/*
 * Popup tied to a TransactionProcessedViewModel, which is handed to the base class before the XAML
 * loads.
 */
using Xamarin.Essentials;
using Xamarin.Forms;

namespace BelviLix
{
    public partial class TransactionProcessedPopup : BindablePopupPage<TransactionProcessedViewModel>
    {
        public TransactionProcessedPopup(TransactionProcessedViewModel vm) : base(vm)
        {
            InitializeComponent();
        }
    }
}
