/*
 * Shows alerts on the running application's main page through Xamarin.Forms DisplayAlert, so
 * Application.Current.MainPage must be set before either method is called.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelviLix.AppObject
{
    public class BelvilixApplicationDisplayAlertProvider : IDisplayAlertProvider
    {
        public async Task DisplayAlert(string title, string message, string okText)
        {
            await Application.Current.MainPage.DisplayAlert(title, message, okText);
        }

        public async Task<bool> DisplayAlert(string title, string message, string okText, string cancelText)
        {
            // Xamarin.Forms returns true when the okText button is pressed and false when the
            // cancelText button is pressed.
            return await Application.Current.MainPage.DisplayAlert(title, message, okText, cancelText);
        }
    }
}
