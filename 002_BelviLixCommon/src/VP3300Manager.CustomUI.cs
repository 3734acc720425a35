using System;
using System.Threading.Tasks;
using BelviLix.Common.CommandGenerator;
using BelviLix.Common.Platform;
using BelviLix.Domain;
using BelviLix.Domain.Args;

namespace BelviLix.Common
{
    /// <summary>
    /// The half of VP3300Manager the SDK drives: for the custom UI (CustomUIManager) the reader's
    /// scanner, the commands of the VP3300 library types and the SDK status of the transaction the
    /// reader reads for; for the SDK UI and the fast link, letting the reader go and starting its
    /// last transaction again.
    /// </summary>
    public partial class VP3300Manager : IVP3300CardReaderService
    {
        private readonly IVP3300BluetoothScanner bluetoothScanner;
        private ISDKTransactionArgs readingFor;
        private Action lastTransaction;

        /// <summary>The reader with the Bluetooth scan that finds it.</summary>
        public VP3300Manager(ILogger logger, IVP3300BluetoothDirectService cardReaderService, IVP3300BluetoothScanner bluetoothScanner)
            : this(logger, cardReaderService)
        {
            this.bluetoothScanner = bluetoothScanner;
            IVP3300ManagerBase.Logger = logger;
        }

        public IVP3300BluetoothScanner BluetoothScanner() => bluetoothScanner;

        IVP3300CardReaderService IVP3300Manager.CardReaderService() => this;

        public DomainEnums.DeviceType DeviceType => DomainEnums.DeviceType.VP3300;

        public IVP3300LibTypeProvider VP3300LibProvider { get; } = new VP3300LibTypeProvider();

        public void SendCommand(VP3300Payload payload)
        {
            if (payload.Args == null)
            {
                StopTransaction();
                return;
            }
            readingFor = payload.Args;
            SetStatus(DomainEnums.SDKCardReaderStatus.Started);
            StartTransaction(CommandType.Sale, payload.Args.ChargeAmount, VP3300Payload.CardTimeout);
        }

        // The reader here is the VP3300 library over Bluetooth, which takes no raw EMV exchange
        // from the host: both are logged.
        public void SendCommandBlindly(string payload) => Log("EMV request sent back: " + payload);

        public void SendResponse(string error) => Log("EMV data answered" + (string.IsNullOrEmpty(error) ? "" : ": " + error));

        public IBluetoothScannedDevice MaybeConnectedDevice => IsConnected ? new BluetoothScannedDevice(CurrentBLEDevice, CurrentBLEDevice, null) : null;

        public void TryBondDevice(string name) => _ = Connect(name);

        public void StartListeningTransaction() => lastTransaction?.Invoke();

        public Task StopListeningTransactionAsync() => StopTransactionAsync();

        public void TryCleanUpForSDKExit() => _ = DisconnectNow();

        public void TryCleanUpForExternalExit() => _ = DisconnectNow();

        public void SetStatus(DomainEnums.SDKCardReaderStatus status)
        {
            if (readingFor != null)
                readingFor.CardReaderStatus = (int)status;
        }

        public void SetStatus(string message)
        {
            Log(message);
            SetStatus(DomainEnums.SDKCardReaderStatus.Idle);
        }
    }
}
