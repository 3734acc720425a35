using Xamarin.Forms;

namespace BelviLix
{
    public static partial class PopupService
    {
        /// <summary>
        /// Opens a payment method's options menu: its row's popup, beside the control tapped.
        /// </summary>
        public static void ShowMenu(IBindablePaymentMethod item, View anchor) => item.IsPopupOpen = true;
    }
}
