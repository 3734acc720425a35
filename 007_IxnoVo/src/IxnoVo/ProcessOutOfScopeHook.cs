/*
 * Receives the SDK's transaction and card reader callbacks and forwards each one as an iOS
 * notification. Card reader events map one to one onto BelvilixCardReaderCallbackType codes and go
 * to ProcessOutOfScopeCardReaderCallbacksHandler.RaiseCallback, while read errors are first
 * translated by a switch. A finished transaction and a transaction error go instead to
 * ProcessOutOfScopeNotificationSender, which posts under a separate notification name.
 */
using BelviLix.Common;
using BelviLix.Mobile.SDK.Common;
using System;

namespace IxnoVo
{
    class ProcessOutOfScopeHook : ISDKTransactionCallback, ISDKCardReaderCallback
    {
        /// <summary>
        /// Each one-line handler passes its matching type code, which the handler turns into a
        /// callback through FromCode.
        /// </summary>
        public void OnCardReaderConnected() => ProcessOutOfScopeCardReaderCallbacksHandler.RaiseCallback(BelvilixCardReaderCallbackType.Connected);

        public void OnCardReaderConnecting() => ProcessOutOfScopeCardReaderCallbacksHandler.RaiseCallback(BelvilixCardReaderCallbackType.Connecting);

        public void OnCardReaderConnectingTimeout() => ProcessOutOfScopeCardReaderCallbacksHandler.RaiseCallback(BelvilixCardReaderCallbackType.ConnectingTimeout);

        public void OnCardReaderDisconnected() => ProcessOutOfScopeCardReaderCallbacksHandler.RaiseCallback(BelvilixCardReaderCallbackType.Disconnected);

        public void OnCardReadError(ISDKCardReadError _event)
        {
            // Stays null only on the default branch, and that branch returns before Value is read
            // below.
            int? callbackCode = null;

            switch(_event)
            {
                case ISDKCardReadError.CardReadTimeout:
                    callbackCode = BelvilixCardReaderCallbackType.ErrorCardReadTimeout;
                    break;
                case ISDKCardReadError.EMVCardDeclined:
                    callbackCode = BelvilixCardReaderCallbackType.ErrorEMVCardDeclined;
                    break;
                case ISDKCardReadError.EMVGenericError:
                    callbackCode = BelvilixCardReaderCallbackType.ErrorEMVGenericError;
                    break;
                case ISDKCardReadError.MSRGenericError:
                    callbackCode = BelvilixCardReaderCallbackType.ErrorMSRGenericError;
                    break;
                // Any other error value has no callback code; it is logged and not raised.
                default:
                    Logger.Instance.LogMessage("Class ProcessOutOfScopeHook - unmapped card read error: " + _event);
                    return;
            }

            // Every case that reaches this line has set callbackCode, so reading Value cannot
            // throw here.
            ProcessOutOfScopeCardReaderCallbacksHandler.RaiseCallback(callbackCode.Value);
        }

        public void OnCardReaderTransactionCancelled() => ProcessOutOfScopeCardReaderCallbacksHandler.RaiseCallback(BelvilixCardReaderCallbackType.TransactionCancelled);

        public void OnCardReaderTransactionStarted() => ProcessOutOfScopeCardReaderCallbacksHandler.RaiseCallback(BelvilixCardReaderCallbackType.TransactionStarted);

        public void OnTransaction(ITransaction t)
        {
            Logger.Instance.LogMessage("Class ProcessOutOfScopeHook - method OnTransaction");
            // Builds a PaymentTransactionResponse from the transaction and posts it as a
            // notification.
            ProcessOutOfScopeNotificationSender.NotifyWithTransaction(t);
        }

        public void OnTransactionError(string message, Exception ex)
        {
            Logger.Instance.LogMessage("Class ProcessOutOfScopeHook - method OnTransactionError");
            Logger.Instance.LogMessage("Message: " + message);

            if (ex != null)
            {
                Logger.Instance.LogMessage("Original ex message: " + ex.Message);
                Logger.Instance.LogMessage("Original ex trace: " + ex.StackTrace);
                // The exception is turned into the SDK-generated one only for the log lines; the
                // notification below receives the message alone.
                ex = SDKErrors.GenerateSdkException(ex);
                Logger.Instance.LogMessage("Flattened ex trace: " + ex.Message);
            }
            else
                Logger.Instance.LogMessage("No exceptions");

            ProcessOutOfScopeNotificationSender.NotifyWithError(message);
        }
    }
}
