using BelviLix.Common;
using BelviLix.Mobile.SDK.Common;
using System;

namespace IxnoVo
{
    /// <summary>
    /// Bridges SDK callbacks into NSNotificationCenter posts, so the host can react without holding
    /// a reference to this object.
    /// </summary>
    class ProcessOutOfScopeHook : ISDKTransactionCallback, ISDKCardReaderCallback
    {
        public void OnCardReaderConnected() => ProcessOutOfScopeCardReaderCallbacksHandler.RaiseCallback((int)BelvilixCardReaderCallback.Codes.ConnectedCardReader);

        public void OnCardReaderConnecting() => ProcessOutOfScopeCardReaderCallbacksHandler.RaiseCallback((int)BelvilixCardReaderCallback.Codes.ConnectingToCardReader);

        public void OnCardReaderConnectingTimeout() => ProcessOutOfScopeCardReaderCallbacksHandler.RaiseCallback((int)BelvilixCardReaderCallback.Codes.ConnectingToCardReaderTimeout);

        public void OnCardReaderDisconnected() => ProcessOutOfScopeCardReaderCallbacksHandler.RaiseCallback((int)BelvilixCardReaderCallback.Codes.DisconnectedCardReader);

        /// <summary>
        /// Maps each read error to its callback code and raises it.
        /// </summary>
        public void OnCardReadError(ISDKCardReadError _event)
        {
            int? callbackCode = null;

            switch(_event)
            {
                case ISDKCardReadError.BadCard:
                    callbackCode = (int)BelvilixCardReaderCallback.Codes.BadCardErrorCardReader;
                    break;
                case ISDKCardReadError.BadEmvData:
                    callbackCode = (int)BelvilixCardReaderCallback.Codes.BadEMVDataErrorCardReader;
                    break;
                case ISDKCardReadError.BadMagStripe:
                    callbackCode = (int)BelvilixCardReaderCallback.Codes.BadMagStripeErrorCardReader;
                    break;
                case ISDKCardReadError.CommunicationError:
                    callbackCode = (int)BelvilixCardReaderCallback.Codes.CommunicationErrorCardReader;
                    break;
                // Any other error value leaves callbackCode null, and the Value read below then
                // throws InvalidOperationException.
                default:
                    break;
            }

            ProcessOutOfScopeCardReaderCallbacksHandler.RaiseCallback(callbackCode.Value);
        }

        public void OnCardReaderTransactionCancelled() => ProcessOutOfScopeCardReaderCallbacksHandler.RaiseCallback((int)BelvilixCardReaderCallback.Codes.TransactionCancelledCardReader);

        public void OnCardReaderTransactionStarted() => ProcessOutOfScopeCardReaderCallbacksHandler.RaiseCallback((int)BelvilixCardReaderCallback.Codes.TransactionStartedCardReader);

        public void OnTransaction(ITransaction t)
        {
            Logger.Instance.LogMessage("Class ProcessOutOfScopeHook - method OnTransaction");
            ProcessOutOfScopeNotificationSender.NotifyWithTransaction(t);
        }

        /// <summary>
        /// The exception only goes to the log; observers get nothing but the message string.
        /// </summary>
        public void OnTransactionError(string message, Exception ex)
        {
            Logger.Instance.LogMessage("Class ProcessOutOfScopeHook - method OnTransactionError");
            Logger.Instance.LogMessage("Message: " + message);

            if (ex != null)
            {
                Logger.Instance.LogMessage("Original ex message: " + ex.Message);
                Logger.Instance.LogMessage("Original ex trace: " + ex.StackTrace);
                // Only the message of the wrapped exception is logged, although the label says
                // trace.
                ex = SDKErrors.GenerateSdkException(ex);
                Logger.Instance.LogMessage("Flattened ex trace: " + ex.Message);
            }
            else
                Logger.Instance.LogMessage("No exceptions");

            ProcessOutOfScopeNotificationSender.NotifyWithError(message);
        }
    }
}
