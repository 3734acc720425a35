/*
 * Code-behind for the customer transaction-history view, bound to CustomerDetailsViewModel; it
 * only loads its XAML.
 */
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class CustomerTransactionHistoryContentView : BindableContentView<CustomerDetailsViewModel>
    {
        public CustomerTransactionHistoryContentView()
        {
            InitializeComponent();
        }
    }
}
