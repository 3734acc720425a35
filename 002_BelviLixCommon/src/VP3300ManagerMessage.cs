namespace BelviLix.Common
{
    /// <summary>
    /// What the VP3300 manager tells its listeners (OnMessage): the reader's connection, scanning
    /// and transaction states and its errors.
    /// </summary>
    public enum VP3300ManagerMessage
    {
        Scanning,
        DiscoveryStop,
        DeviceFound,
        DeviceNotFoundOrOTA,
        ConnectingBusy,
        Connected,
        Reconnecting,
        Disconnected,
        NotConnected,
        DataTransmissionInterrupt,
        BluetoothOff,
        LocationOff,
        PermissionsForeverDenied,
        MustNearDevice,
        SearchBluetoothTapTimeout,
        InvalidMacAddress,
        InvalidFirmware,
        InvalidID,
        RequestBusy,
        Starting,
        Started,
        Waiting,
        SwipeCard,
        Transmitting,
        Receiving,
        Stopping,
        Stopped,
        Done,
        TimeOut,
        TransactionCancelled,
        RetryReadCard,
        ReadCardTimeout,
        ReadCardError,
        MediaError,
        CardReaderServiceError,
        AllDeadlinesClosed
    }

    /// <summary>
    /// MessagingCenter message names of the VP3300 manager.
    /// </summary>
    public static class VP3300MessageType
    {
        public const string RequestPermissions = nameof(RequestPermissions);
        public const string InsertCard = nameof(InsertCard);
        public const string TransactionCancelled = nameof(TransactionCancelled);
        public const string TransactionStarted = nameof(TransactionStarted);
        public const string TransactionStopped = nameof(TransactionStopped);
    }
}
