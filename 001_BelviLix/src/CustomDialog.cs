using System;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Xamarin.Forms;

namespace BelviLix
{
    public enum DialogButton
    {
        OK,
        YES_NO,
        YES,
        NO
    }

    /// <summary>
    /// The new-transaction settings' alerts: a question on the page shown, answered with the button chosen, and
    /// the short messages that follow a change.
    /// </summary>
    public static class CustomDialog
    {
        public static bool IsCustomDialogOpen { get; private set; }

        public static async void DisplayAlert(string title, string message, DialogButton buttons, Action<DialogButton> onClosed)
        {
            var page = Application.Current?.MainPage;
            if (page == null)
                return;

            DialogButton choice;
            IsCustomDialogOpen = true;
            try
            {
                if (buttons == DialogButton.YES_NO)
                {
                    choice = await page.DisplayAlert(title, message, "Yes", "No") ? DialogButton.YES : DialogButton.NO;
                }
                else
                {
                    await page.DisplayAlert(title, message, "Ok");
                    choice = buttons;
                }
            }
            finally
            {
                IsCustomDialogOpen = false;
            }
            onClosed?.Invoke(choice);
        }

        public static void DisplaySnackbarMessage(string message) => UserDialogs.Instance.Toast(message);

        public static class InCompleteActionDialog
        {
            public static Task OpenCompleteConfirmAsync(string message) => UserDialogs.Instance.AlertAsync(message);
        }
    }

    /// <summary>
    /// The settings pages' action sheets and confirmations, shown on the page shown.
    /// </summary>
    public static class UserDialogsHelper
    {
        private static Page Page => Application.Current.MainPage;

        /// <summary>
        /// Runs the sheet the caller builds.
        /// </summary>
        public static async void ShowActionSheet(BaseViewModel viewModel, Func<Task> showSheet, bool cancelable = false)
        {
            await showSheet();
        }

        public static Task<bool> ConfirmAsync(BaseViewModel viewModel, string message, string okText, string cancelText, string yesText, string noText) =>
            Page.DisplayAlert(okText, message, yesText, noText);

        public static async void ShowStrongConfirm(BaseViewModel viewModel, string title, string message, string yesText, string noText, Action onNo, Action onYes)
        {
            if (await Page.DisplayAlert(title, message, yesText, noText))
                onYes?.Invoke();
            else
                onNo?.Invoke();
        }

        /// <summary>
        /// The buttons given as null are left out.
        /// </summary>
        public static Task<string> ActionSheetAsync(string title, string cancel, string destruction, params string[] buttons) =>
            Page.DisplayActionSheet(title, cancel, destruction, Array.FindAll(buttons, b => b != null));
    }

    public static class ParkedCardIcons
    {
        public const string reset = "ic_refresh_alt";
    }

    /// <summary>
    /// Shows a failed result's error to the user.
    /// </summary>
    public class ErrorService
    {
        public Task ShowErrorAlertAsync(BelviLix.Domain.ServiceError error) =>
            Application.Current.MainPage.DisplayAlert("Error", error?.Message ?? error?.Error?.Message ?? "An error occurred. Please contact customer support", "Ok");
    }
}
