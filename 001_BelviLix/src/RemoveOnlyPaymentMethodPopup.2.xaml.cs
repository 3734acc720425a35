using Xamarin.Forms.Xaml;

namespace BelviLix
{
    /// <summary>
    /// Popup shell; all behaviour comes from RemoveOnlyPaymentMethodPopupViewModel through the base
    /// class.
    /// </summary>
    public partial class RemoveOnlyPaymentMethodPopup : BindablePopupPage<RemoveOnlyPaymentMethodViewModel>
    {
    }
}
