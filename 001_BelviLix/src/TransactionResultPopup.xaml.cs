/*
 * Hosts the transaction result popup, passing its view model to the base popup page.
 */
using BelviLix;
using BelviLix.Domain;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TransactionResultPopup : BindablePopupPage<TransactionResultPopupViewModel>
    {
        public TransactionResultPopup(TransactionResultPopupViewModel vm) : base(vm)
        {
            InitializeComponent();
        }
    }
}
