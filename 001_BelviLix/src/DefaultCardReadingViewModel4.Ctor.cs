using BelviLix.Common;

namespace BelviLix
{
    /// <summary>
    /// The reader popup's default view model over the app's reader, its scan and the default
    /// pairing; its connect attempt (BluetoothConnector) connects the reader picked, else the one
    /// paired before.
    /// </summary>
    public partial class DefaultCardReadingViewModel4
    {
        private const int BluetoothConnectAttemptLimit = 3;

        public DefaultCardReadingViewModel4(DefaultPairingViewModel4 pairingViewModel, IVP3300Manager cardReaderManager, IVP3300BluetoothScanner bluetoothScanner, IBluetoothServices bluetoothServices)
            : base(pairingViewModel, cardReaderManager, bluetoothScanner, bluetoothServices)
        {
        }

        private Connector BluetoothConnector => new Connector(this);

        private class Connector
        {
            private readonly DefaultCardReadingViewModel4 vm;

            public Connector(DefaultCardReadingViewModel4 vm) => this.vm = vm;

            /// <summary>One connect of the reader; false when there is none to connect or it does not answer.</summary>
            public bool AttemptConnect()
            {
                var name = vm._currentDevice?.Name ?? vm.PairingViewModel.PrevSavedDeviceConnectWith();
                return name != null && vm.CardReaderManager.Connect(name).GetAwaiter().GetResult();
            }
        }
    }
}
