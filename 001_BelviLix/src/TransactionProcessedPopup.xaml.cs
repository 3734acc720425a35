using Xamarin.Essentials;
using Xamarin.Forms;

namespace BelviLix
{
    public partial class TransactionProcessedPopup
    {
    }
}
