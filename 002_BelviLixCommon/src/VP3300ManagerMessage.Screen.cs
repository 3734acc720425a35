namespace BelviLix.Common
{
    /// <summary>
    /// A reader's message as the swipe screens read it: the text shown (the message's own, until
    /// a screen replaces it), the raw text, whether it tells of an error, a success or a step, which
    /// step of a transaction it tells of, and whether nothing was charged.
    /// </summary>
    public partial class VP3300ManagerMessage
    {
        private string shown;

        public string Message
        {
            get => shown ?? message.VP3300ManagerMessage_To_String();
            set => shown = value;
        }

        public string RawMessage => message;

        /// <summary>An error's further text; the reader's messages carry none.</summary>
        public string ExtraMessage => null;

        public bool NoChargeLED => message == TransactionCancelled || message == TimeOut || message == Stopped;

        public VP3300ManagerMessageType MessageType
        {
            get
            {
                switch (message)
                {
                    case DeviceNotFoundOrOTA:
                    case DataTransmissionInterrupt:
                    case BluetoothOff:
                    case LocationOff:
                    case PermissionsForeverDenied:
                    case InvalidMacAddress:
                    case InvalidFirmware:
                    case InvalidID:
                    case ReadCardTimeout:
                    case ReadCardError:
                    case MediaError:
                    case CardReaderServiceError:
                        return VP3300ManagerMessageType.Error;
                    case Connected:
                    case Done:
                        return VP3300ManagerMessageType.Success;
                    default:
                        return VP3300ManagerMessageType.Informational;
                }
            }
        }

        public VP3300ManagerMessageKind MessageAs
        {
            get
            {
                switch (message)
                {
                    case Started:
                    case Waiting:
                    case SwipeCard:
                        return VP3300ManagerMessageKind.TransactionStartReadyForSwipeMessages;
                    case Done:
                        return VP3300ManagerMessageKind.TransactionStartCompletedSwipeMessages;
                    default:
                        return VP3300ManagerMessageKind.None;
                }
            }
        }
    }

    public enum VP3300ManagerMessageType
    {
        Informational,
        Success,
        Error
    }

    /// <summary>
    /// Which step a reader's message tells of: pairing begun, connecting (the reader library's own
    /// texts, which name the reader), ready for a card, a card read; and the swipe screen's steps.
    /// </summary>
    public enum VP3300ManagerMessageKind
    {
        None,
        IsBluetoothPairingBegun,
        ConnectingMessages,
        TransactionStartReadyForSwipeMessages,
        TransactionStartCompletedSwipeMessages,
        SwipeReady,
        SwipeTransaction
    }
}
