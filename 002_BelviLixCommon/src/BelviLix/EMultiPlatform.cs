using BelviLix.Domain.Args;
using System.Collections.Generic;
using BelviLix.Common;

namespace BelviLix
{
    public class OnRequestPermissionArg : System.EventArgs
    {
        public bool AllGranted { get; }

        public OnRequestPermissionArg(bool allGranted) => AllGranted = allGranted;
    }

    public class CardReaderEventArgsBase : System.EventArgs
    {
        public string ConnectedDeviceName { get; }

        public CardReaderEventArgsBase(string connectedDeviceName)
        {
            this.ConnectedDeviceName = connectedDeviceName;
        }
    }

    public class MsrCardReaderEventArgs : CardReaderEventArgsBase, IMsrTransactionArgs
    {
        private string magstripeArgument;
        private bool iccPresent;
        private Dictionary<string, string> additionalTags;

        public MsrCardReaderEventArgs(string connectedDeviceName)
            : base(connectedDeviceName)
        {
        }

        public string xMagstripeArgument
        {
            set => magstripeArgument = value;
        }

        public bool ICCPresent
        {
            set => iccPresent = value;
        }

        public Dictionary<string, string> AdditionalTags
        {
            set => additionalTags = value;
        }
    }

    public class EmvCardReaderEventArgs : CardReaderEventArgsBase, IEmvTransactionArgs
    {
        private int errorCode;
        private string cardType;
        private int encryptionMode;
        private string result;
        private Dictionary<string, string> unencryptedTags;
        private Dictionary<string, string> encryptedTags;
        private Dictionary<string, string> maskedTags;
        private bool hasAdvise;
        private bool hasReversal;
        private CVMResult cvmResult;

        public EmvCardReaderEventArgs(string connectedDeviceName)
            : base(connectedDeviceName)
        {
        }

        public int ErrorCode
        {
            set => errorCode = value;
        }

        public string CardType
        {
            set => cardType = value;
        }

        public int EncryptionMode
        {
            set => encryptionMode = value;
        }

        public string Result
        {
            set => result = value;
        }

        public Dictionary<string, string> UnencryptedTags
        {
            set => unencryptedTags = value;
        }

        public Dictionary<string, string> EncryptedTags
        {
            set => encryptedTags = value;
        }

        public Dictionary<string, string> MaskedTags
        {
            set => maskedTags = value;
        }

        public bool HasAdvise
        {
            set => hasAdvise = value;
        }

        public bool HasReversal
        {
            set => hasReversal = value;
        }

        public CVMResult CVMResult
        {
            set => cvmResult = value;
        }
    }

    public class ConnectedEventArgs : System.EventArgs { }

    public class DisconnectedEventArgs : System.EventArgs { }

    public class ConnectingEventArgs : System.EventArgs { }

    public class FirmwareUpdateEventArgs : System.EventArgs
    {
        private bool succeeded;
        private string errorMessage;

        public bool Succeeded
        {
            set => succeeded = value;
        }

        public string ErrorMessage
        {
            set => errorMessage = value;
        }
    }

    public class CustomEventArgs : System.EventArgs
    {
        public CardReaderEvents Type { get; }

        public CustomEventArgs(CardReaderEvents type) => this.Type = type;
    }

    public class OnErrorArgsBase(string message)
        : System.EventArgs
    {
        public string ErrorMessage { get; } = message;
    }

    public class OnErrorArgs : OnErrorArgsBase
    {
        public CardReaderError ErrorCode { get; }

        public OnErrorArgs(string message, CardReaderError errorCode)
            : base(message) => ErrorCode = errorCode;
    }
}
