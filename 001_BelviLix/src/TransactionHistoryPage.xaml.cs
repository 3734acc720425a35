/*
 * Requests more transaction history from the view model whenever scrolling brings the last loaded
 * item into view.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TransactionHistoryPage : BindableNavigablePage<TransactionHistoryViewModel>
    {
        public TransactionHistoryPage(TransactionHistoryViewModel vm) : base(vm)
        {
            InitializeComponent();

            collectionView.Scrolled += CollectionView_Scrolled;
        }

        private void CollectionView_Scrolled(object sender, ItemsViewScrolledEventArgs e)
        {
            int lastVisibleRowIndex = e.LastVisibleItemIndex;

            // Null when Transactions is null, so the comparison below is false and nothing loads;
            // with 20 items this is 19.
            int? transactionsLastIndex = ViewModel.Transactions?.Count - 1;

            if (lastVisibleRowIndex == transactionsLastIndex)
            {
                ViewModel.LoadMoreTransactionHistory();
            }
        }
    }
}
