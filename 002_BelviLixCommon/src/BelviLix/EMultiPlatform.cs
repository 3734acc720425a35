using BelviLix.Domain.Args;
using System.Collections.Generic;
using BelviLix.Common;

namespace BelviLix
{
    public class OnRequestPermissionArg : System.EventArgs
    {
        public bool AllGranted { get; }

        public OnRequestPermissionArg(bool allGranted) => AllGranted = allGranted;

        /// <summary>The Bluetooth state's report of the bond service (iOSFirstDeviceBondService): no grant, the reader type it looks for.</summary>
        public OnRequestPermissionArg()
        {
        }

        public DeviceBestPeripheralEnum DeviceBestPeripheral { get; set; }

        /// <summary>The platform's answers, as the fast link's reader view models read them.</summary>
        public Xamarin.Essentials.PermissionStatus[] OriginalGrantResults => new[] { AllGranted ? Xamarin.Essentials.PermissionStatus.Granted : Xamarin.Essentials.PermissionStatus.Denied };
    }

    /// <summary>The reader type a bond service looks for (the VP3300 readers' CTI service).</summary>
    public enum DeviceBestPeripheralEnum
    {
        CTI
    }

    public class CardReaderEventArgsBase : System.EventArgs
    {
        public string ConnectedDeviceName { get; }

        public CardReaderEventArgsBase(string connectedDeviceName)
        {
            this.ConnectedDeviceName = connectedDeviceName;
        }
    }

    public partial class MsrCardReaderEventArgs : CardReaderEventArgsBase, IMsrTransactionArgs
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
            get => magstripeArgument;
            set => magstripeArgument = value;
        }

        public bool ICCPresent
        {
            get => iccPresent;
            set => iccPresent = value;
        }

        /// <summary>The card data as the custom UI reads it: the magstripe text.</summary>
        public string Payload => xMagstripeArgument;

        public Dictionary<string, string> AdditionalTags
        {
            get => additionalTags;
            set => additionalTags = value;
        }
    }

    public partial class EmvCardReaderEventArgs : CardReaderEventArgsBase, IEmvTransactionArgs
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
            get => errorCode;
            set => errorCode = value;
        }

        public string CardType
        {
            get => cardType;
            set => cardType = value;
        }

        public int EncryptionMode
        {
            get => encryptionMode;
            set => encryptionMode = value;
        }

        public string Result
        {
            get => result;
            set => result = value;
        }

        public Dictionary<string, string> UnencryptedTags
        {
            get => unencryptedTags;
            set => unencryptedTags = value;
        }

        public Dictionary<string, string> EncryptedTags
        {
            get => encryptedTags;
            set => encryptedTags = value;
        }

        public Dictionary<string, string> MaskedTags
        {
            get => maskedTags;
            set => maskedTags = value;
        }

        public bool HasAdvise
        {
            get => hasAdvise;
            set => hasAdvise = value;
        }

        public bool HasReversal
        {
            get => hasReversal;
            set => hasReversal = value;
        }

        public bool IsICCPresent { get; set; }

        /// <summary>The reader library's EMV response as the custom UI reads it: its TLV text, and its error text if the read failed.</summary>
        public string Payload { get; set; }
        public string Error { get; set; }

        public CVMResult CVMResult
        {
            get => cvmResult;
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
            get => succeeded;
            set => succeeded = value;
        }

        public string ErrorMessage
        {
            get => errorMessage;
            set => errorMessage = value;
        }
    }

    public class CustomEventArgs : System.EventArgs
    {
        public CustomEventType Type { get; }

        public CustomEventArgs(CustomEventType type) => this.Type = type;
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
