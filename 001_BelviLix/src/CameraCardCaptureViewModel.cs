/*
 * Drives a card scan through the device camera. The open command checks the camera permission,
 * asks for it if it is not granted, and then either opens the scanner service resolved from
 * DependencyService or reports an error through DisplayCameraOpeningError. The view model passes
 * itself to the scanner as the callback, so scan results come back through OnScanSuccess,
 * OnScanCancel and OnScanError. Those paths close the scanner through one shared method, which
 * raises OnAfterCardScannerClosed; opening raises OnBeforeCardScannerOpened first. Views show
 * messages by assigning the two display delegates and subscribing to SaveCardInfo.
 */
using System.Linq;
using System.Threading.Tasks;

using Plugin.Permissions;
using Plugin.Permissions.Abstractions;

using Xamarin.Forms;

namespace BelviLix
{
    public partial class CameraCardCaptureViewModel : BaseViewModel, ICardScannerCallback
    {
        public CameraCardCaptureViewModel() : base()
        {
            AllowCameraCommand = new Command(() => HandleAllowCamera());
            DontAllowCameraCommand = new Command(() => HandleDontAllowCamera());
            // The async lambda awaits the whole permission flow, and HandleOpenCamera catches its
            // own exceptions, so none escape the command.
            OpenCameraCommand = new Command(async () => await HandleOpenCamera());
        }

        public Command OpenCameraCommand { get; }
        public Command AllowCameraCommand { get; }
        public Command DontAllowCameraCommand { get; }

        public event System.Action OnAllowCamera;
        public event System.Action OnDontAllowCamera;

        private void HandleAllowCamera()
        {
        }

        private void HandleDontAllowCamera()
        {
        }

        private async Task HandleOpenCamera()
        {
            try
            {
                var cameraStatus = await Plugin.Permissions.CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Camera);
                // The user is prompted only when the current status is not Granted; the status
                // returned by the request replaces the checked one.
                if (cameraStatus != PermissionStatus.Granted)
                {
                    var results = await Plugin.Permissions.CrossPermissions.Current.RequestPermissionsAsync(Permission.Camera);
                    // The request returns a dictionary keyed by permission, and the Camera entry
                    // holds the outcome of this prompt.
                    cameraStatus = results[Permission.Camera];
                }

                if (cameraStatus == PermissionStatus.Granted)
                {
                    OpenCardScanner();
                }
                else
                {
                    HandleOpenCameraError(CardScanError.PermissionNotGranted);
                }
            }
            catch (System.Exception ex)
            {
                // Any exception thrown while checking or requesting the permission is shown as the
                // generic unknown-error message.
                HandleOpenCameraError(CardScanError.UnknownError);
            }

        }

        private void OpenCardScanner()
        {
            // This event is raised before the scanner is resolved, so listeners run even when no
            // scanner service is registered and the null-conditional call below does nothing.
            OnBeforeCardScannerOpened?.Invoke();
            var scanner = DependencyService.Get<ICardScannerServiceSDK>();
            // Passing this as the callback is what routes scan results to OnScanSuccess,
            // OnScanCancel and OnScanError.
            scanner?.OpenCardScanner(this);
        }

        private void HandleOpenCameraError(CardScanError errorType)
        {
            switch(errorType)
            {
                case CardScanError.UnknownError:
                    DisplayCameraOpeningError?.Invoke("Unknown error has occurred; please contact customer support.", false);
                    break;
                case CardScanError.PermissionNotGranted:
                    // The flag is true only on iOS and reaches the subscriber as the delegate's
                    // second argument.
                    var displayLink = Device.RuntimePlatform == Device.iOS;
                    DisplayCameraOpeningError?.Invoke("Your permission to access camera is required in order to scan the credit card.", displayLink);
                    break;
            }
        }

        public void OnScanSuccess(CardInformation info)
        {
            // Subscribers receive the card data before the scanner is closed.
            SaveCardInfo?.Invoke(info);
            CloseCardScannerInternal();
        }

        public void OnScanCancel()
        {
            CloseCardScannerInternal();
        }

        public void OnScanError(CardError error)
        {
            // An empty message means no action is taken. A CardError value not listed below leaves
            // it empty, so the scanner stays open and nothing is shown.
            string alertMessage = string.Empty;

            switch(error)
            {
                case CardError.Unrecognized:
                    alertMessage = "Unrecognized credit card. Please try again.";
                    break;
                case CardError.Unknown:
                // An ambiguous read shows the same text as an unknown error.
                case CardError.Ambiguous:
                    alertMessage = "Unknown error during card scanning. Please try again.";
                    break;
            }

            if (!string.IsNullOrWhiteSpace(alertMessage))
            {
                CloseCardScannerInternal();
                DisplayScanErrorMessage?.Invoke(alertMessage);
            }
        }

        /// <summary>
        /// The scanner service is resolved again here rather than kept from OpenCardScanner, and a
        /// missing registration skips the close but still raises the closed event.
        /// </summary>
        private void CloseCardScannerInternal()
        {
            var scanner = DependencyService.Get<ICardScannerServiceSDK>();
            scanner?.CloseCardScanner();

            OnAfterCardScannerClosed?.Invoke();
        }

        public event System.Action OnAfterCardScannerClosed;
        public event System.Action OnBeforeCardScannerOpened;
        System.Action<string, bool> _displayCameraOpeningError;
        public System.Action<string, bool> DisplayCameraOpeningError
        {
            get { return _displayCameraOpeningError; }
            set
            {
                // The new value is stored only when nothing is stored yet or it is not already in
                // the stored delegate's invocation list. Assignment replaces the delegate rather
                // than combining with it, so a second, different handler wins, while reassigning
                // the same handler leaves it as it is.
                if (_displayCameraOpeningError == null || !_displayCameraOpeningError.GetInvocationList().Contains(value))
                {
                    _displayCameraOpeningError = value;
                }
            }
        }

        System.Action<string> _displayScanErrorMessage;
        public System.Action<string> DisplayScanErrorMessage
        {
            get { return _displayScanErrorMessage; }
            set
            {
                // This setter follows the same replace-unless-already-present rule as
                // DisplayCameraOpeningError.
                if (_displayScanErrorMessage == null || !_displayScanErrorMessage.GetInvocationList().Contains(value))
                {
                    _displayScanErrorMessage = value;
                }
            }
        }

        public event System.Action<CardInformation> SaveCardInfo;
    }
}
