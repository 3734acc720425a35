/*
 * Holds the names of the VP3300 manager's messages and a small wrapper that lets a message be
 * raised from, and compared with, a plain string. Each constant's value is its own name, so a
 * constant and the wrapped text are the same string. The implicit conversion and the string == let
 * callers pass or test a name directly. Equals and GetHashCode both use the wrapped text, so two
 * messages with the same text are equal and hash alike.
 */
namespace BelviLix.Common
{
    /// <summary>
    /// What the VP3300 manager tells its listeners (OnMessage): the reader's connection, scanning
    /// and transaction states and its errors, by name; the fast link also reads the reader
    /// library's own texts (message.message, new VP3300ManagerMessage("connected")).
    /// </summary>
    public partial class VP3300ManagerMessage
    {
        /// <summary>
        /// nameof makes each value the constant's own name; for example, Scanning is the string
        /// "Scanning". The screens' switches and VP3300ManagerMessage_To_String match on these
        /// strings.
        /// </summary>
        public const string Scanning = nameof(Scanning);
        public const string DiscoveryStop = nameof(DiscoveryStop);
        public const string DeviceFound = nameof(DeviceFound);
        public const string DeviceNotFoundOrOTA = nameof(DeviceNotFoundOrOTA);
        public const string ConnectingBusy = nameof(ConnectingBusy);
        public const string Connected = nameof(Connected);
        public const string Reconnecting = nameof(Reconnecting);
        public const string Disconnected = nameof(Disconnected);
        public const string NotConnected = nameof(NotConnected);
        public const string DataTransmissionInterrupt = nameof(DataTransmissionInterrupt);
        public const string BluetoothOff = nameof(BluetoothOff);
        public const string LocationOff = nameof(LocationOff);
        public const string PermissionsForeverDenied = nameof(PermissionsForeverDenied);
        public const string MustNearDevice = nameof(MustNearDevice);
        public const string SearchBluetoothTapTimeout = nameof(SearchBluetoothTapTimeout);
        public const string InvalidMacAddress = nameof(InvalidMacAddress);
        public const string InvalidFirmware = nameof(InvalidFirmware);
        public const string InvalidID = nameof(InvalidID);
        public const string RequestBusy = nameof(RequestBusy);
        public const string Starting = nameof(Starting);
        public const string Started = nameof(Started);
        public const string Waiting = nameof(Waiting);
        public const string SwipeCard = nameof(SwipeCard);
        public const string Transmitting = nameof(Transmitting);
        public const string Receiving = nameof(Receiving);
        public const string Stopping = nameof(Stopping);
        public const string Stopped = nameof(Stopped);
        public const string Done = nameof(Done);
        public const string TimeOut = nameof(TimeOut);
        public const string TransactionCancelled = nameof(TransactionCancelled);
        public const string RetryReadCard = nameof(RetryReadCard);
        public const string ReadCardTimeout = nameof(ReadCardTimeout);
        public const string ReadCardError = nameof(ReadCardError);
        public const string MediaError = nameof(MediaError);
        public const string CardReaderServiceError = nameof(CardReaderServiceError);
        public const string AllDeadlinesClosed = nameof(AllDeadlinesClosed);

        /// <summary>The message's text: one of the names above, or the reader library's own text.</summary>
        public readonly string message;

        /// <summary>
        /// A null text is accepted; ToString then returns null and GetHashCode gives 0.
        /// </summary>
        public VP3300ManagerMessage(string message) => this.message = message;

        // The names above are raised and compared as messages (OnMessage?.Invoke(Connected), message == Waiting).
        public static implicit operator VP3300ManagerMessage(string message) => new VP3300ManagerMessage(message);
        /// <summary>
        /// The comparison is ordinal and case-sensitive. A null message equals only a null string,
        /// and so does a message whose text is null.
        /// </summary>
        public static bool operator ==(VP3300ManagerMessage m, string text) => m?.message == text;
        public static bool operator !=(VP3300ManagerMessage m, string text) => !(m == text);
        /// <summary>
        /// The comparison uses the text alone, so GetHashCode hashes that same text to keep equal
        /// messages in the same bucket.
        /// </summary>
        public override bool Equals(object obj) => obj is VP3300ManagerMessage m && m.message == message;
        public override int GetHashCode() => message?.GetHashCode() ?? 0;
        public override string ToString() => message;
    }

    /// <summary>
    /// MessagingCenter message names of the VP3300 manager.
    /// </summary>
    public static class VP3300MessageType
    {
        /// <summary>
        /// As above, each value equals its name. TransactionCancelled here has the same text as the
        /// message constant of that name.
        /// </summary>
        public const string RequestPermissions = nameof(RequestPermissions);
        public const string InsertCard = nameof(InsertCard);
        public const string TransactionCancelled = nameof(TransactionCancelled);
        public const string TransactionStarted = nameof(TransactionStarted);
        public const string TransactionStopped = nameof(TransactionStopped);
    }
}
