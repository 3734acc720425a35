// Stand-in for the VP3300 card reader (a Bluetooth device) and the reader library that 005's
// VP3300DirectService wraps on iOS: it reports the readers placed near it to a scan, connects to
// one of them by name or identifier, and answers a started transaction with the card the test
// swipes or inserts, through the same callbacks the real library fires. No radio, no encryption:
// the card data is handed on as given (track 1/2 text, or EMV tags).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BelviLix;
using BelviLix.Common;

namespace VP3300Reader
{
    public class VP3300ReaderStandIn : IVP3300BluetoothDirectService, IVP3300BluetoothScanner
    {
        private readonly List<BluetoothScannedDevice> nearby = new List<BluetoothScannedDevice>();
        private Action waitingCard;
        private bool inTransaction;

        public event Action OnStartTransaction;
        public event Action OnStopTransaction;
        public event Action OnCardInserted;
        public event Action<StartTransactionErrorCode> OnStartTransactionError;
        public event Action<StopTransactionErrorCode> OnStopTransactionError;
        public event EmvCardReadHandler OnEmvCardRead;
        public event MsrCardReadHandler OnMsrCardRead;
        public event Action<CardReadingErrorCode> OnCardReadingError;
        public event Action OnBluetoothReady;
        public event Action<string> OnDeviceAttachDettach;
        public event Action<BluetoothDirectConnectionState> OnConnected;
        public event RequestPermissionHandler OnRequestPermissions;
        public event ErrorEventHandler OnError;
        public event Action<ConnectErrorCode> OnConnectError;
        public event Action<IBluetoothScannedDevice> OnDevicesScanned;
        public event Action OnScanStarted;
        // Bluetooth is on and permitted here, and nothing asks: these are never raised.
        public event Action OnBluetoothDisabled { add { } remove { } }
        public event Action OnBluetoothPermissionsNotGranted { add { } remove { } }
        public event Action<OnRequestPermissionArg> OnBluetoothPermissionsGrantResult { add { } remove { } }

        public string CurrentBLEDevice { get; private set; }
        public bool IsConnected => CurrentBLEDevice != null;
        public bool IsScanning { get; private set; }
        public bool EnableLogging { set { } }

        /// <summary>Puts a powered reader within reach.</summary>
        public BluetoothScannedDevice Place(string name)
        {
            var reader = new BluetoothScannedDevice(name, name, Guid.NewGuid().ToString());
            nearby.Add(reader);
            return reader;
        }

        public void StartScanning(CancellationToken token)
        {
            IsScanning = true;
            OnScanStarted?.Invoke();
            foreach (var reader in nearby.ToList())
            {
                if (token.IsCancellationRequested || !IsScanning)
                    break;
                OnDevicesScanned?.Invoke(reader);
            }
        }

        public void StopScanning() => IsScanning = false;

        public Task<bool> ConnectWithName(string name) => Connect(nearby.FirstOrDefault(r => r.Name == name));

        public Task<bool> iOS_ConnectWithUUID(Guid uuid) => Connect(nearby.FirstOrDefault(r => r.Identifier == uuid.ToString()));

        private Task<bool> Connect(BluetoothScannedDevice reader)
        {
            if (reader == null)
            {
                OnConnectError?.Invoke(ConnectErrorCode.DeviceNotFound);
                return Task.FromResult(false);
            }
            CurrentBLEDevice = reader.Name;
            OnConnected?.Invoke(BluetoothDirectConnectionState.Connected);
            return Task.FromResult(true);
        }

        public Task Disconnect()
        {
            CurrentBLEDevice = null;
            OnConnected?.Invoke(BluetoothDirectConnectionState.Disconnected);
            return Task.CompletedTask;
        }

        public void StartTransaction(CommandType type, double amount, int timeout)
        {
            if (!IsConnected)
            {
                OnStartTransactionError?.Invoke(StartTransactionErrorCode.NotConnected);
                return;
            }
            OnStartTransaction?.Invoke();
            Action card;
            lock (nearby)
            {
                inTransaction = true;
                card = waitingCard;
                waitingCard = null;
            }
            card?.Invoke();
        }

        /// <summary>Swipes a card: track 1 and/or track 2 text, read at the running transaction or the next one.</summary>
        public void Swipe(string tracks) => Present(() =>
            OnMsrCardRead?.Invoke(this, new MsrCardReaderEventArgs(CurrentBLEDevice) { xMagstripeArgument = tracks }));

        /// <summary>Inserts a chip card: its EMV tags (tag, hex value), read at the running transaction or the next one.</summary>
        public void Insert(Dictionary<string, string> tags) => Present(() =>
        {
            OnCardInserted?.Invoke();
            OnEmvCardRead?.Invoke(this, new EmvCardReaderEventArgs(CurrentBLEDevice)
            {
                UnencryptedTags = tags,
                EncryptedTags = new Dictionary<string, string>(),
                MaskedTags = new Dictionary<string, string>(),
                IsICCPresent = true,
            });
        });

        private void Present(Action read)
        {
            Action card = () =>
            {
                read();
                inTransaction = false;
                OnStopTransaction?.Invoke();
            };
            lock (nearby)
            {
                if (!inTransaction)
                {
                    waitingCard = card;
                    return;
                }
            }
            card();
        }

        public Task CancelTransaction()
        {
            if (!inTransaction)
            {
                OnStopTransactionError?.Invoke(StopTransactionErrorCode.NotStarted);
                return Task.CompletedTask;
            }
            inTransaction = false;
            OnStopTransaction?.Invoke();
            return Task.CompletedTask;
        }

        public Task RequestPermission()
        {
            OnRequestPermissions?.Invoke(this, new OnRequestPermissionArg(true));
            return Task.CompletedTask;
        }
    }
}
