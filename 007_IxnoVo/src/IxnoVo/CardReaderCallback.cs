/*
 * Translates each card reader event from the SDK into one CardReaderCallbacksHandler.RaiseCallback
 * call with its matching event code, so every reader state reaches Objective-C as the same kind of
 * notification. Only OnError carries extra data, its message; the rest send the code alone. No
 * method keeps state or checks order, so events pass on in whatever order and as often as the SDK
 * raises them.
 */
using BelviLix.Common;
using IxnoVo;
using System.Runtime.CompilerServices;

namespace IxnoVo
{
    internal partial class CardReaderCallback : ISDKCardReaderCallback
    {
        /// <summary>
        /// A transaction that could not start because the reader was disconnected gets its own
        /// code, separate from the plain OnCardReaderDisconnected event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnCardReaderTransactionStartErrorDeviceDisconnected()
        {
            CardReaderCallbacksHandler.RaiseCallback(BelviLix.Common.ExternalSDKConstants.CardReaderCallbacks.EventCode.ON_CARD_READER_TRANSACTION_START_ERROR_DEVICE_DISCONNECTED);
        }

        /// <summary>
        /// Distinct from the disconnected start error, so observers can tell a timed-out start from
        /// a lost reader.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnCardReaderTransactionStartErrorTimeout()
        {
            CardReaderCallbacksHandler.RaiseCallback(BelviLix.Common.ExternalSDKConstants.CardReaderCallbacks.EventCode.ON_CARD_READER_TRANSACTION_START_ERROR_TIMEOUT);
        }

        /// <summary>
        /// Sent while the reader has not yet answered over Bluetooth; observers see it before a
        /// connected or error code.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnWaitingForDeviceBluetoothResponse()
        {
            CardReaderCallbacksHandler.RaiseCallback(BelviLix.Common.ExternalSDKConstants.CardReaderCallbacks.EventCode.ON_WAITING_FOR_DEVICE_BLUETOOTH_RESPONSE);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnCardReaderConnected()
        {
            CardReaderCallbacksHandler.RaiseCallback(BelviLix.Common.ExternalSDKConstants.CardReaderCallbacks.EventCode.ON_CARD_READER_CONNECTED);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnCardReaderConnecting()
        {
            CardReaderCallbacksHandler.RaiseCallback(BelviLix.Common.ExternalSDKConstants.CardReaderCallbacks.EventCode.ON_CARD_READER_CONNECTING);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnCardReaderDisconnected()
        {
            CardReaderCallbacksHandler.RaiseCallback(BelviLix.Common.ExternalSDKConstants.CardReaderCallbacks.EventCode.ON_CARD_READER_DISCONNECTED);
        }

        /// <summary>
        /// The message goes into the callback's message field as given; a null message is passed on
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnError(string errorMessage)
        {
            CardReaderCallbacksHandler.RaiseCallback(BelviLix.Common.ExternalSDKConstants.CardReaderCallbacks.EventCode.ON_ERROR, errorMessage);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnCardReaderTransactionCancelled()
        {
            CardReaderCallbacksHandler.RaiseCallback(BelviLix.Common.ExternalSDKConstants.CardReaderCallbacks.EventCode.ON_CARD_READER_TRANSACTION_CANCELLED);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnCardReaderTransactionStarted()
        {
            CardReaderCallbacksHandler.RaiseCallback(BelviLix.Common.ExternalSDKConstants.CardReaderCallbacks.EventCode.ON_CARD_READER_TRANSACTION_STARTED);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnCardReaderTransactionStarting()
        {
            CardReaderCallbacksHandler.RaiseCallback(BelviLix.Common.ExternalSDKConstants.CardReaderCallbacks.EventCode.ON_CARD_READER_TRANSACTION_STARTING);
        }

        /// <summary>
        /// Scan start and stop travel on the card reader notification, not on the custom UI scan
        /// notifications that BluetoothScanCallback posts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnScanStop()
        {
            CardReaderCallbacksHandler.RaiseCallback(BelviLix.Common.ExternalSDKConstants.CardReaderCallbacks.EventCode.ON_SCAN_STOP);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnScanStart()
        {
            CardReaderCallbacksHandler.RaiseCallback(BelviLix.Common.ExternalSDKConstants.CardReaderCallbacks.EventCode.ON_SCAN_START);
        }

        /// <summary>
        /// Reported as its own code rather than through OnError, so no message text comes with it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnBluetoothDisabledError()
        { 
            CardReaderCallbacksHandler.RaiseCallback(BelviLix.Common.ExternalSDKConstants.CardReaderCallbacks.EventCode.ON_BLUETOOTH_DISABLED_ERROR); 
        }
    }
}
