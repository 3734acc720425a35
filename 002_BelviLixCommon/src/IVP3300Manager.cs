using System;
using System.Threading.Tasks;

namespace BelviLix.Common
{
    /// <summary>
    /// The VP3300 card reader as the app and the SDK see it: connect to a reader by name or
    /// identifier, start and stop a transaction, and hear the card data and the reader's messages.
    /// </summary>
    public interface IVP3300Manager : IDisposable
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
    }
}
