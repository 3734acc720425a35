using System;
using System.Threading.Tasks;
using BelviLix.Common.CommandGenerator;
using BelviLix.Common.Platform;
using BelviLix.Domain;

namespace BelviLix.Common
{
    /// <summary>
    /// The VP3300 card reader as the app and the SDK see it: connect to a reader by name or
    /// identifier, start and stop a transaction, and hear the card data and the reader's messages.
    /// </summary>
    public partial interface IVP3300Manager : IVP3300ManagerBase, IDisposable
    {
        event Action<EmvCardReaderEventArgs> OnEmvData;
        event Action<MsrCardReaderEventArgs> OnMsrData;
        event Action<bool> OnRequestPermissions;
        event Action OnPermissionsForeverDenied;
        event Action OnTransactionStarting;
        event Action OnTransactionStopping;
        event Action OnTransactionStart;
        event Action OnTransactionCancelled;
        event Action OnCardInserted;
        event Action<string> OnDeviceAttachDettach;
        event Action OnConnecting;
        event Action OnConnected;
        event Action OnDisconnected;
        event Action<VP3300ManagerMessage> OnMessage;
        event Action OnBluetoothOnAndReady;

        /// <summary>
        /// A card was read (after OnEmvData or OnMsrData).
        /// </summary>
        event Action OnTransactionCompleted;

        /// <summary>
        /// Stops the reader transaction a screen started, when the screen lets go of the manager.
        /// </summary>
        void OnDispose();

        string CurrentBLEDevice { get; }
        bool IsConnected { get; }
        bool IsScanning { get; }

        /// <summary>Connects to the reader with this identifier; false when it can't be reached.</summary>
        Task<bool> Connect(Guid uuid);
        /// <summary>Connects to the reader with this advertised name; false when it can't be reached.</summary>
        Task<bool> Connect(string name);
        /// <summary>Drops the connection and does not connect again.</summary>
        Task DisconnectNow();

        void StartTransaction(CommandType type, double amount, int timeout);
        void StopTransaction();
        Task StopTransactionAsync();

        // The SDK's custom UI (CustomUIManager): the reader's scanner, its card data and SDK
        // status, the reader library's types and the commands they make.
        IVP3300BluetoothScanner BluetoothScanner();
        IVP3300CardReaderService CardReaderService();
        DomainEnums.DeviceType DeviceType { get; }
        IVP3300LibTypeProvider VP3300LibProvider { get; }
        /// <summary>Runs a command of the command generator: starts its transaction, or cancels.</summary>
        void SendCommand(VP3300Payload payload);
        /// <summary>Hands the reader a raw EMV request back without waiting for an answer.</summary>
        void SendCommandBlindly(string payload);
        /// <summary>The host's answer to the reader's EMV data (null or an error text).</summary>
        void SendResponse(string error);

        // The SDK UI's and the fast link's (SDKOutOfScopeUILifecycle, DeepLinkFastKickstarter).
        /// <summary>The reader connected now, as a scanned device; null when none is.</summary>
        IBluetoothScannedDevice MaybeConnectedDevice { get; }
        /// <summary>Connects to the reader of this name, without waiting.</summary>
        void TryBondDevice(string name);
        /// <summary>Starts the last started transaction again: the reader listens for a card.</summary>
        void StartListeningTransaction();
        Task StopListeningTransactionAsync();
        /// <summary>The reader is let go when the SDK's UI closes, or when the host ends it.</summary>
        void TryCleanUpForSDKExit();
        void TryCleanUpForExternalExit();
    }
}
