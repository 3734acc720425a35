/*
 * Turns a tap-to-phone response URI into a ServiceResult and raises OnTapToPhoneResponse with it.
 * The platform service sorts the response. Some errors come back without an API call, and a found
 * reference number sends the URI to the transaction service for capture. Any other outcome becomes
 * a fatal error. Dispose detaches the handler from the platform service.
 */
using Microsoft.Maui.Controls;

using BelviLix.Common;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;

using System;


namespace BelviLix
{
    public class TapToPhoneViewModel : AbstractTapToPhoneViewModel
    {
        private ITransactionService TransactionService;

        public Func<CommandType> CommandProvider { private get; set; }
        public Func<ITapToPhoneTransactionArgs> DataProvider { private get; set; }

        public event Action<ServiceResult<TapToPhoneTransaction>> OnTapToPhoneResponse;

        private async void TapToPhonePlatformService_OnTapToPhoneResponse(Uri response)
        {
            ServiceResult<TapToPhoneTransaction> srRes;
            // The same errorMessage fills both error results.
            var err = TapToPhonePlatformService.TryGetErrorMessageFromResponse(response, out string errorMessage);
            if (err == TapToPhoneResponseError.ShouldNotGoToApi)
            {
                srRes = new ServiceResult<TapToPhoneTransaction>(errorMessage);
            }
            else if (err == TapToPhoneResponseError.FoundRefNum)
            {
                srRes = await TransactionService.TryCaptureTapToPhoneTransactionAsync(response);
            }
            else
            {
                srRes = new ServiceResult<TapToPhoneTransaction>(ServiceResultErrorType.FatalError, errorMessage);
            }
            // This runs on every branch, errors included. With no subscribers, the result is
            // dropped.
            OnTapToPhoneResponse?.Invoke(srRes);
        }

        public override void OnManagedDispose()
        {
            base.OnManagedDispose();
            TapToPhonePlatformService.OnTapToPhoneResponse -= TapToPhonePlatformService_OnTapToPhoneResponse;
        }
    }
}
