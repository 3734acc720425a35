using BelviLix.Common.CustomUI;
using BelviLix.Domain;
using BelviLix.Domain.Models;

namespace BelviLix.Common
{
    /// <summary>
    /// Receives either a completed transaction or an error message with its exception.
    /// </summary>
    public interface ISDKTransactionCallback
    {
        void OnTransaction(ITransaction t);

        void OnTransactionError(string message, System.Exception ex);

        // The custom UI's results (CustomUIManager): the transaction of a swiped or a chip card
        // reaches OnTransaction, or OnTransactionError with the gateway's or the reader's error.
        void OnMsrResult(SdkMsrArgs sdkArgs, ServiceResult<Transaction> result) => OnResult(result);

        void OnEmvResult(SdkEmvArgs sdkArgs, ServiceResult<Transaction> result) => OnResult(result);

        void FailSafeAbort(string message, string advice) => OnTransactionError(message + " " + advice, null);

        private void OnResult(ServiceResult<Transaction> result)
        {
            if (result.IsSuccess)
                OnTransaction(result.Data);
            else
                OnTransactionError(result.ErrorMessage?.Message, null);
        }
    }
}
