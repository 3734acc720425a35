using System;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// Alerts and confirmations on the application's main page.
    /// </summary>
    public static class DialogService
    {
        static Page MainPage => Application.Current?.MainPage;

        public static Task DisplayAlertAsync(string title, string message, string okText = MobileResource.Common_OK) =>
            MainPage?.DisplayAlert(title, message, okText) ?? Task.CompletedTask;

        /// <summary>
        /// True when the user accepts; false with no page to ask on.
        /// </summary>
        public static Task<bool> DisplayConfirmAsync(string title, string message, string acceptText, string cancelText) =>
            MainPage?.DisplayAlert(title, message, acceptText, cancelText) ?? Task.FromResult(false);

        public static void ShowAlert(string title, string message) => _ = DisplayAlertAsync(title, message);
    }

    /// <summary>
    /// Toasts and the loading overlay.
    /// </summary>
    public static class UserDialogService
    {
        public static void DisplayToast(string message) => UserDialogs.Instance.Toast(message);

        public static void ShowLoading() => UserDialogs.Instance.ShowLoading();

        public static void HideLoading() => UserDialogs.Instance.HideLoading();
    }

    /// <summary>
    /// An alert with one button whose action runs when it is tapped.
    /// </summary>
    public class AlertDialogHelper
    {
        readonly string title, message, okText;
        readonly Action successAction;

        AlertDialogHelper(string title, string message, string okText, Action successAction)
        {
            this.title = title;
            this.message = message;
            this.okText = okText;
            this.successAction = successAction;
        }

        public static AlertDialogHelper ConfigureAlertDialog(string title, string message, string okText, Action successAction = null) =>
            new AlertDialogHelper(title, message, okText, successAction);

        public async void Show()
        {
            await DialogService.DisplayAlertAsync(title, message, okText);
            successAction?.Invoke();
        }
    }
}
