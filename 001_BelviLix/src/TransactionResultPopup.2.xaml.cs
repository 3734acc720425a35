using Xamarin.Forms.Xaml;

namespace BelviLix
{
    /// <summary>
    /// Popup shell bound to TransactionResultPopupViewModel.
    /// </summary>
    public partial class TransactionResultPopup : BindablePopupPage<TransactionResultPopupViewModel>
    {
    }
}
