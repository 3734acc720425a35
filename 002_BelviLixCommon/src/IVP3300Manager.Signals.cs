using System.Threading.Tasks;

namespace BelviLix.Common
{
    /// <summary>
    /// What the reader's popups tell the manager (the pairing and card-reading view models, through
    /// their InitParams): search for a reader, let it go, its switch for reconnecting, the reader connected.
    /// </summary>
    public partial interface IVP3300Manager
    {
        Task SignalAsync(VP3300SDKReaderSignal signal)
        {
            if (signal == VP3300SDKReaderSignal.StartSearchForDevice)
            {
                BluetoothScanner().Start();
                return Task.CompletedTask;
            }
            return DisconnectNow();
        }

        void DisconnectIfConnected()
        {
            if (IsConnected)
                _ = DisconnectNow();
        }

        /// <summary>A dropped reader is not connected again while this is set.</summary>
        bool DisabledDisconnectLogic { get; set; }

        void DisposeManager() => Dispose();

        /// <summary>The reader connected now, as a scanned device; null when none is.</summary>
        IBluetoothScannedDevice CurrentDevice => MaybeConnectedDevice;

    }

    public enum VP3300SDKReaderSignal
    {
        StartSearchForDevice,
        Disconnected
    }
}
