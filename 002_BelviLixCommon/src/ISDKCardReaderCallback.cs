namespace BelviLix.Common
{
    /// <summary>
    /// Reports card reader connection state, transaction start or cancel, and read errors.
    /// </summary>
    public interface ISDKCardReaderCallback
    {
        void OnCardReaderConnected();

        void OnCardReaderConnecting();

        void OnCardReaderDisconnected();

        void OnCardReaderTransactionStarted();

        void OnCardReaderTransactionCancelled();

        void OnCardReaderConnectingTimeout();

        void OnCardReadError(ISDKCardReadError _event);

        // Told by the custom UI (CustomUIManager) to vendors that listen for them.
        void OnCardReaderTransactionStarting() { }

        void OnBluetoothOnAndReady() { }

        void OnMessage(VP3300ManagerMessage message) { }
    }

}
