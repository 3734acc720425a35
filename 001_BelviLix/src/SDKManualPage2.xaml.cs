/*
 * A manual-entry page that hides its VisualElement while the card scanner is open and shows it
 * again once the scanner closes. It also shows alerts for scan errors and camera-opening errors.
 * The four handlers are attached in SubscribeToViewModel and detached in UnsubscribeFromViewModel,
 * and both steps are skipped when ViewModel is null.
 */
using System;
using Microsoft.Maui.Storage;

namespace BelviLix;

public partial class SDKManualPage2 : BindableNavigablePage<AbstractManualViewModel>
{
    protected override void OnAppearing()
    {
        base.OnAppearing();
        // Showing the element on appearing means an element left hidden by the before-open handler
        // becomes visible again when the page returns.
        VisualElement?.Show();
    }

    protected override void SubscribeToViewModel()
    {
        base.SubscribeToViewModel();

        if (ViewModel != null)
        {
            ViewModel.CardReaderViewModel.OnBeforeCardScannerOpened += CardReaderViewModel_OnBeforeCardScannerOpened;
            ViewModel.CardReaderViewModel.DisplayScanErrorMessage += CardReaderViewModel_DisplayScanErrorMessage;
            ViewModel.CardReaderViewModel.OnAfterCardScannerClosed += CardReaderViewModel_OnAfterCardScannerClosed;
            ViewModel.CardReaderViewModel.DisplayCameraOpeningError += CardReaderViewModel_DisplayCameraOpeningError;
        }
    }

    protected override void UnsubscribeFromViewModel()
    {
        if (ViewModel != null)
        {
            ViewModel.CardReaderViewModel.OnBeforeCardScannerOpened -= CardReaderViewModel_OnBeforeCardScannerOpened;
            ViewModel.CardReaderViewModel.DisplayScanErrorMessage -= CardReaderViewModel_DisplayScanErrorMessage;
            ViewModel.CardReaderViewModel.OnAfterCardScannerClosed -= CardReaderViewModel_OnAfterCardScannerClosed;
            ViewModel.CardReaderViewModel.DisplayCameraOpeningError -= CardReaderViewModel_DisplayCameraOpeningError;

            // On unsubscribe, the save-card and customer-receipt selections are cleared and
            // OnCardRead is called before the base cleanup runs.
            ViewModel.ManualViewModel.IsToSaveCardButton.IsSelected = false;
            ViewModel.ManualViewModel.IsCustomerReceiptButton.IsSelected = false;
            ViewModel.ManualViewModel.DeviceInfo.OnCardRead();
        }

        base.UnsubscribeFromViewModel();
    }
    void CardReaderViewModel_OnBeforeCardScannerOpened()
	{
        VisualElement?.Hide();
	}

    async void CardReaderViewModel_DisplayScanErrorMessage(string message)
    {
        await this.DisplayAlert("ERROR", message, "OK");
    }

    void CardReaderViewModel_OnAfterCardScannerClosed()
    {
        VisualElement?.Show();
    }
    /// <summary>
    /// With offerOpenSettings set, the alert turns an errorMessage of "X" into "X.  Open
    /// settings?". DisplayAlert returns true only for YES, and only then is the system settings
    /// page for the app opened. Otherwise, a plain OK alert shows the message unchanged.
    /// </summary>
    async void CardReaderViewModel_DisplayCameraOpeningError(string errorMessage, bool offerOpenSettings)
    {
        if (offerOpenSettings)
        {
            if (await DisplayAlert("ERROR", $"{errorMessage}.  Open settings?", "YES", "NO"))
            {
                AppInfo.ShowSettingsUI();
            }
        }
        else
        {
            await DisplayAlert("ERROR", errorMessage, "OK");
        }
    }
}
