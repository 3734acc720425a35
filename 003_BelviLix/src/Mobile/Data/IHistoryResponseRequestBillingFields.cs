/*
 * An interface with no members, implemented by SingleTransactionHistory as a marker.
 */
namespace BelviLix.Mobile.Data
{
    public interface IHistoryResponseRequestBillingFields
    {
    }
}
