/*
 * Shows a toast message on a background color, at the bottom unless another position is given, and
 * exposes a default duration.
 */
using Acr.UserDialogs;
using Xamarin.Forms;

namespace BelviLix
{
    public interface IToastProvider
    {
        void ShowToast(string message, Color backgroundColor, ToastPosition position = ToastPosition.Bottom);
        double DefaultMilliseconds { get; }
    }
}
