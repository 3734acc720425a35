/*
 * Code-behind for a navigable page bound to an AbstractManualViewModel that relays the card reader
 * view model's scanner events to the page's Eyecon_* handlers. Each relay waits a short fixed
 * delay before forwarding, except scan errors, which go straight into the view model's
 * ErrorMessage. The four handlers are attached after the base subscription runs and detached after
 * the base unsubscription runs.
 */
using BelviLix.Security;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelviLix
{
	public partial class NewManualPage : BindableNavigablePage<AbstractManualViewModel>
	{
        /// <summary>
        /// Every handler attached here is removed in UnsubscribeFromViewModel, so the two methods
        /// must keep the same list of events.
        /// </summary>
        protected override void SubscribeToViewModel()
        {
            base.SubscribeToViewModel();

            ViewModel.CardReaderViewModel.OnBeforeCardScannerOpened += CardReaderViewModel_OnBeforeCardScannerOpened;
            ViewModel.CardReaderViewModel.DisplayScanErrorMessage += CardReaderViewModel_DisplayScanErrorMessage;
            ViewModel.CardReaderViewModel.OnAfterCardScannerClosed += CardReaderViewModel_OnAfterCardScannerClosed;
            ViewModel.CardReaderViewModel.DisplayCameraOpeningError += CardReaderViewModel_DisplayCameraOpeningError;
        }

        protected override void UnsubscribeFromViewModel()
        {
            base.UnsubscribeFromViewModel();

            ViewModel.CardReaderViewModel.OnBeforeCardScannerOpened -= CardReaderViewModel_OnBeforeCardScannerOpened;
            ViewModel.CardReaderViewModel.DisplayScanErrorMessage -= CardReaderViewModel_DisplayScanErrorMessage;
            ViewModel.CardReaderViewModel.OnAfterCardScannerClosed -= CardReaderViewModel_OnAfterCardScannerClosed;
            ViewModel.CardReaderViewModel.DisplayCameraOpeningError -= CardReaderViewModel_DisplayCameraOpeningError;
        }

        /// <summary>
        /// Because this is async void, the view model's raise returns at the first await, and the
        /// forward runs 500 ms later with null event args.
        /// </summary>
        async void CardReaderViewModel_OnBeforeCardScannerOpened()
        {
            await Task.Delay(500);
            Eyecon_BeforeScannerOpened(this, null);
        }

        /// <summary>
        /// Scan errors are not delayed; the message is copied straight into the view model's
        /// ErrorMessage.
        /// </summary>
        void CardReaderViewModel_DisplayScanErrorMessage(string message)
        {
            ViewModel.ErrorMessage = message;
        }

        /// <summary>
        /// This delay is 300 ms, shorter than the 500 ms used for the opening and camera-error
        /// relays.
        /// </summary>
        async void CardReaderViewModel_OnAfterCardScannerClosed()
        {
            await Task.Delay(300);
            Eyecon_AfterScannerClosed(this, null);
        }

        /// <summary>
        /// Both arguments pass unchanged into CameraOpeningErrorEventArgs after the 500 ms wait.
        /// </summary>
        async void CardReaderViewModel_DisplayCameraOpeningError(string errorMessage, bool offerOpenSettings)
        {
            await Task.Delay(500);
            Eyecon_DisplayCameraOpeningError(this, new CameraOpeningErrorEventArgs(errorMessage, offerOpenSettings));
        }
	}
}
