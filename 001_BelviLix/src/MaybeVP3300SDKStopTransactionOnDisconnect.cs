using BelviLix.Common;

namespace BelviLix
{
    /// <summary>
    /// Stops the transaction a reader is listening for when the popup connects another reader or
    /// the SDK drops it (the fast link's card-reading popup, for the reader it had).
    /// </summary>
    public class MaybeVP3300SDKStopTransactionOnDisconnect : IMaybeVP3300SDKStopTransactionOnDisconnect
    {
        private readonly IVP3300Manager cardReaderManager;
        private readonly IBluetoothScannedDevice device;

        public MaybeVP3300SDKStopTransactionOnDisconnect(IVP3300Manager cardReaderManager, IBluetoothScannedDevice device)
        {
            this.cardReaderManager = cardReaderManager;
            this.device = device;
        }

        public bool StopTransactionOnDisconnect => true;

        public void FromTryHandleConnect()
        {
            if (cardReaderManager.CurrentBLEDevice == device.Name)
                cardReaderManager.StopTransaction();
        }

        public void WhenSDKDisconnected() => cardReaderManager.StopTransaction();
    }

    /// <summary>
    /// No reader to stop a transaction for.
    /// </summary>
    public class MaybeVP3300SDKStopTransactionOnDisconnect_False : IMaybeVP3300SDKStopTransactionOnDisconnect
    {
        public bool StopTransactionOnDisconnect => false;

        public void FromTryHandleConnect() { }

        public void WhenSDKDisconnected() { }
    }
}
