/*
 * Extends DefaultApp with private handlers that present a payment or transaction outcome and
 * cancel navigation. Both result handlers pop the current page, push the resolved ResultsPage
 * modally, and only then show a success or error alert through the shared UI context. The alert is
 * skipped when that context is null. Navigation or alert failures are logged and reported in an
 * error alert. The cancel handler clears every modal page on the main thread.
 */
using BelviLix.Mobile.Common.Domain;
using BelviLix.Mobile.Common.SDK;
using BelviLix.Mobile.Domain;
using BelviLix.Mobile.SDK;
using VP3300.DataContracts;
using VP3300IOSSDK;
using VP3300IOSSDK.Features;
using static VP3300IOSSDK.Features.IDevicesSearchHandler;

namespace BelviLix.Mobile.iOS.SDK.Application
{
    public class DefaultiOSApp : DefaultApp
    {
        /// <summary>
        /// async void, so callers cannot await it; the catch block below is the only place its
        /// exceptions are handled. HasError decides whether the alert shows ErrorMessage or
        /// ResultMessage.
        /// </summary>
        private async void displayResultPage(PaymentResult paymentResult)
        {
            try
            {
                await Shell.Current.Navigation.PopAsync();
                await Shell.Current.Navigation.PushModalAsync((Page)BelviLixApplication.DefaultResolver.Resolve(typeof(ResultsPage)));
                // By this point the results page is already shown; a null UI context only
                // suppresses the alert.
                if (BelviLixApplication.UIContext == null)
                {
                    return;
                }
                if (paymentResult.HasError)
                {
                    await BelviLixApplication.UIContext.DisplayAlert("Error", paymentResult.ErrorMessage, "OK");
                }
                else
                {
                    await BelviLixApplication.UIContext.DisplayAlert("Success", paymentResult.ResultMessage, "OK");
                }
            }
            catch (Exception e)
            {
                // The logged sender value is the resolver's runtime type.
                AppLog.For<DefaultiOSApp>().Error(e, "Display result page error: {sender}", BelviLixApplication.DefaultResolver.GetType());
                if (BelviLixApplication.UIContext != null)
                {
                    await BelviLixApplication.UIContext.DisplayAlert("Error", e.Message, "OK");
                }
            }
        }

        private void OnManualCancel()
        {
            // Dispatches to the main thread so modal navigation runs on the UI thread. The loop
            // pops until the modal stack is empty, for example two pops for two stacked modals.
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    while (Shell.Current.Navigation.ModalStack.Count > 0)
                    {
                        await Shell.Current.Navigation.PopModalAsync();
                    }
                }
                catch (Exception e)
                {
                    AppLog.For<DefaultiOSApp>().Error(e, "Manual cancel navigation error");
                }
            });
        }

        /// <summary>
        /// Unlike displayResultPage, the outcome is chosen by the error string. A null or empty
        /// errorMessage counts as success and shows resultMessage.
        /// </summary>
        private async void onTransactionComplete(TransactionData transactionDetails, string resultMessage, string errorMessage)
        {
            try
            {
                await Shell.Current.Navigation.PopAsync();
                await Shell.Current.Navigation.PushModalAsync((Page)BelviLixApplication.DefaultResolver.Resolve(typeof(ResultsPage)));
                if (BelviLixApplication.UIContext == null)
                {
                    return;
                }
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    await BelviLixApplication.UIContext.DisplayAlert("Terminal Error", errorMessage, "OK");
                }
                else
                {
                    await BelviLixApplication.UIContext.DisplayAlert("Success", resultMessage, "OK");
                }
            }
            catch (Exception e)
            {
                var log = AppLog.For<DefaultiOSApp>();
                // Only the exception message is logged here, not the exception object.
                log.Error("onTransactionComplete failed. Exception message {e}", e.Message);
                if (BelviLixApplication.UIContext != null)
                {
                    await BelviLixApplication.UIContext.DisplayAlert("Error", e.Message, "OK");
                }
            }
        }
    }
}
