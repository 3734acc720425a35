using System;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The card scanner's moments as the keyed page passes them on: before the scanner opens, after it closes,
    /// and a camera that could not be opened (with whether to offer the settings).
    /// </summary>
    public partial class NewManualPage
    {
        public event EventHandler BeforeScannerOpened;
        public event EventHandler AfterScannerClosed;
        public event EventHandler<CameraOpeningErrorEventArgs> CameraOpeningError;

        void Eyecon_BeforeScannerOpened(object sender, EventArgs e) => BeforeScannerOpened?.Invoke(sender, e);

        void Eyecon_AfterScannerClosed(object sender, EventArgs e) => AfterScannerClosed?.Invoke(sender, e);

        async void Eyecon_DisplayCameraOpeningError(object sender, CameraOpeningErrorEventArgs e)
        {
            CameraOpeningError?.Invoke(sender, e);
            if (e.OfferOpenSettings)
            {
                if (await DisplayAlert("Camera", e.ErrorMessage, "Settings", "Cancel"))
                    Xamarin.Essentials.AppInfo.ShowSettingsUI();
            }
            else
            {
                await DisplayAlert("Camera", e.ErrorMessage, "Ok");
            }
        }
    }

    public class CameraOpeningErrorEventArgs : EventArgs
    {
        public CameraOpeningErrorEventArgs(string errorMessage, bool offerOpenSettings)
        {
            ErrorMessage = errorMessage;
            OfferOpenSettings = offerOpenSettings;
        }

        public string ErrorMessage { get; }

        public bool OfferOpenSettings { get; }
    }

    public abstract partial class AbstractManualViewModel
    {
        private string _errorMessage;

        /// <summary>
        /// The last card scan error, shown on the form.
        /// </summary>
        public string ErrorMessage
        {
            get => _errorMessage;
            set
            {
                _errorMessage = value;
                OnPropertyChanged();
            }
        }
    }
}
