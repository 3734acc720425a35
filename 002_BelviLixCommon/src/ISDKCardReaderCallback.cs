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
    }

}
