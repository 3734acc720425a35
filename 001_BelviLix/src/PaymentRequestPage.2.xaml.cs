/*
 * Overrides the base page's view-model subscribe and unsubscribe hooks, and neither override takes
 * any action.
 */
using Xamarin.Forms;

namespace BelviLix
{
    public partial class PaymentRequestPage
    {
        protected override void SubscribeToViewModel()
        {
        }

        protected override void UnsubscribeFromViewModel()
        {
        }
    }
}
