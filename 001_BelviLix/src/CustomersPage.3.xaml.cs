/*
 * Loads more customers when the list hits its remaining-items threshold.
 */
namespace BelviLix;

[Metrics("Customers")]
public partial class CustomersPage
{
  async void CollectionView_RemainingItemsThresholdReached(object? sender, EventArgs e)
  {
    await this.ViewModel!.LoadMoreAsync();
  }
}
