using System;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The card scanner's moments on the keyed page: before the scanner opens and after it closes (nothing to do),
    /// and a camera that could not be opened (told, with the settings offered when asked).
    /// </summary>
    public partial class NewManualPage
    {
        void Eyecon_BeforeScannerOpened(object sender, EventArgs e) { }

        void Eyecon_AfterScannerClosed(object sender, EventArgs e) { }

        async void Eyecon_DisplayCameraOpeningError(object sender, CameraOpeningErrorEventArgs e)
        {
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
