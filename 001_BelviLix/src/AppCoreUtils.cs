using System;
using System.Threading.Tasks;
using Acr.UserDialogs;
using BelviLix.Mobile.Data;
using BelviLix.Mobile.Data.Http;

namespace BelviLix
{
    /// <summary>
    /// Runs a call of the newer keyed flow behind the loading overlay, once the device is online.
    /// </summary>
    public static class AppCoreUtils
    {
        /// <summary>
        /// Throws NoInternetConnectionException when the device is offline; otherwise runs the action with the
        /// message on the loading overlay.
        /// </summary>
        public static async Task<T> CheckInternetConnectionForAction<T>(string loadingMessage, int retries, Func<Task<T>> action)
        {
            if (!DIContainer.Instance.Resolve<IInternetConnectivityService>().HasInternetConnection)
                throw new NoInternetConnectionException();

            UserDialogs.Instance.ShowLoading(loadingMessage);
            try
            {
                return await action();
            }
            finally
            {
                UserDialogs.Instance.HideLoading();
            }
        }

        /// <summary>
        /// Runs the action with the message on the loading overlay, again up to retries more times while it throws.
        /// </summary>
        public static async Task RetryableApiAction(string loadingMessage, int retries, ContinueDelegate action)
        {
            for (var attempt = 0; ; attempt++)
            {
                UserDialogs.Instance.ShowLoading(loadingMessage);
                try
                {
                    await action();
                    return;
                }
                catch (Exception) when (attempt < retries)
                {
                }
                finally
                {
                    UserDialogs.Instance.HideLoading();
                }
            }
        }
    }

    /// <summary>
    /// Shows why a transaction of the newer keyed flow was not processed.
    /// </summary>
    public static class BasicExceptionCases
    {
        public static void ProcessingErrorCases(Domain.ServiceError error)
        {
            var message = error?.Message ?? error?.Error?.Message ?? "The transaction was not processed";
            UserDialogs.Instance.Alert(message, "Transaction not processed");
        }
    }
}
