/*
 * Requests further transaction pages as the list nears its end, by advancing the view model's page
 * number.
 */
namespace BelviLix
{
    using BelviLix.Domain;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    [Metrics("Transactions")]
    public partial class TransactionHistoryPage : BindableNavigablePage<TransactionHistoryViewModel>
    {
        private void CollectionView_Scrolled(
        object sender, ItemsViewScrolledEventArgs e)
        {
            // Scrollable height is item height × item count − page height. For example, 50×40−800
            // gives 1200, so offsets past 1080 qualify.
            if (e.VerticalOffset > (CollectionView.ItemSize.Height * ViewModel.Transactions.Count - Height) * 0.9)
            {
                if (!ViewModel.IsLoading && ViewModel.TransactionsPageNumber != ViewModel.TransactionsPageCount)
                {
                    ViewModel.TransactionsPageNumber++;
                }
            }
        }
    }
}
