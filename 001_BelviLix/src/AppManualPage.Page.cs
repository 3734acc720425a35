using System;
using System.Collections.Generic;

namespace BelviLix
{
    public partial class AppManualPage
    {
        public AppManualPage()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// How the app's keyed page lays its form out: alone, over the new-transaction background, or over it beside
    /// the side menu.
    /// </summary>
    public enum ManualPageType
    {
        Plain,
        WithBackground,
        WithBackgroundAndSideMenu
    }

    /// <summary>
    /// The new-transaction page's background image.
    /// </summary>
    public static class NewTransactionPageExtender
    {
        public const string BackgroundFile = "new_transaction_background.png";
    }

    /// <summary>
    /// Keeps the page's subscribers to something the form tells (with a value, for Publisher&lt;T&gt;).
    /// </summary>
    public class Publisher
    {
        private readonly List<Action> subscribers = new List<Action>();

        public void Subscribe(Action action) => subscribers.Add(action);

        public void Unsubscribe(Action action) => subscribers.Remove(action);
    }

    public class Publisher<T>
    {
        private readonly List<Action<T>> subscribers = new List<Action<T>>();

        public void Subscribe(Action<T> action) => subscribers.Add(action);

        public void Unsubscribe(Action<T> action) => subscribers.Remove(action);
    }

    public abstract partial class AbstractManualViewModel
    {
        public ManualPageType Type { get; set; }

        /// <summary>
        /// What the page shows when the form asks: the form cleared, the looked-up fields cleared, the swap
        /// animation's start and end, the disclaimer, and the scan button (with whether the card capture is there).
        /// </summary>
        public Publisher ClearManualDataPublisher { get; } = new Publisher();
        public Publisher ClearLookupFieldsPublisher { get; } = new Publisher();
        public Publisher AfterAnimationFinished { get; } = new Publisher();
        public Publisher BeforeAnimationStarted { get; } = new Publisher();
        public Publisher DisplayDisclaimer { get; } = new Publisher();
        public Publisher<bool> DisplayScanButton { get; } = new Publisher<bool>();

        public bool CardReaderInitialized => CardReaderViewModel != null;
    }

    public partial class CameraCardCaptureViewModel
    {
        /// <summary>
        /// The camera that scans the card is there to use (the device has one; permission is asked on opening).
        /// </summary>
        public bool IsConnected => true;
    }

    public enum ToastDuration
    {
        Short,
        Long
    }

    public static partial class ToastHelper
    {
        public static void ShowErrorMessage(string message, ToastDuration duration) =>
            DIContainer.Instance.Resolve<IToastProvider>().ShowToast(message, Colors.DefaultRed);
    }

    /// <summary>
    /// An error popup: the message, and Settings when the error can be mended there.
    /// </summary>
    public class PopupDialog
    {
        private readonly string message;
        private readonly bool offerOpenSettings;

        private PopupDialog(string message, bool offerOpenSettings)
        {
            this.message = message;
            this.offerOpenSettings = offerOpenSettings;
        }

        public static PopupDialog DisplayError(string message, bool offerOpenSettings) => new PopupDialog(message, offerOpenSettings);

        public async System.Threading.Tasks.Task Show()
        {
            var page = Application.Current.MainPage;
            if (offerOpenSettings)
            {
                if (await page.DisplayAlert("Error", message, "Settings", "Cancel"))
                    Xamarin.Essentials.AppInfo.ShowSettingsUI();
            }
            else
            {
                await page.DisplayAlert("Error", message, "Ok");
            }
        }
    }
}
