/*
 * Colour presets over IToastProvider: success shows green and failure shows red. The async success
 * variant also waits the provider's DefaultMilliseconds, so awaiting it lasts as long as the
 * toast.
 */
using Xamarin.Forms;
using System.Threading.Tasks;
using Acr.UserDialogs;

namespace BelviLix
{
    public static class ToastProviderExtensions
    {
        public static void ShowSuccessToast(this IToastProvider self, string message, ToastPosition position = ToastPosition.Default)
        {
            self.ShowToast(message, Colors.DefaultGreen, position);
        }

        public static void ShowFailureToast(this IToastProvider self, string message, ToastPosition position = ToastPosition.Default)
        {
            self.ShowToast(message, Colors.DefaultRed, position);
        }
		
        public static async Task ShowSuccessToastAsync(this IToastProvider self, string message, ToastPosition position = ToastPosition.Default)
        {
            self.ShowToast(message, Colors.DefaultGreen, position);
            // The cast drops fractional milliseconds; with 4000 the wait is four seconds.
            await Task.Delay((int)self.DefaultMilliseconds);
        }
    }
}
