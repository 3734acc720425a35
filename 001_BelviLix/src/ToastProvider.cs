/*
 * Shows a toast through Acr.UserDialogs with white text and the given background colour and
 * position.
 */
using Acr.UserDialogs;
using Xamarin.Forms;

namespace BelviLix
{
    public class ToastProvider : IToastProvider
    {
        /// <summary>
        /// Sets the toast duration here and the wait in ShowSuccessToastAsync.
        /// </summary>
        public double DefaultMilliseconds => 4000;

        public void ShowToast(string message, Color backgroundColor, ToastPosition position = ToastPosition.Default)
        {
            UserDialogs.Instance.Toast(new ToastConfig(message)
            {
                Position = position,
                MessageTextColor = Color.White.ToSystemDrawing(),
                BackgroundColor = backgroundColor.ToSystemDrawing(),
                Duration = System.TimeSpan.FromMilliseconds(DefaultMilliseconds)
            });
        }

    }
}
