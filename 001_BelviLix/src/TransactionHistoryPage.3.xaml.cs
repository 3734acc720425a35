/*
 * Page bound to a TransactionHistoryViewModel and marked with a Metrics attribute carrying the
 * name "Transactions".
 */
using BelviLix.Domain;
using BelviLix.ViewHelpers;

namespace BelviLix;

[XamlCompilation(XamlCompilationOptions.Compile)]
[Metrics("Transactions")]
public partial class TransactionHistoryPage : BindableNavigablePage<TransactionHistoryViewModel>
{
    void CollectionView_RemainingItemsThresholdReached(object sender, EventArgs e)
    {
    }
}
