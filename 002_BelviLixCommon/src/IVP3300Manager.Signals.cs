using System.Threading.Tasks;

namespace BelviLix.Common
{
    /// <summary>
    /// What the reader's popups tell the manager (the pairing and card-reading view models, through
    /// their InitParams): search for a reader, let it go, stop listening; its message queue.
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

        /// <summary>Opens the phone's settings, where Bluetooth is turned on.</summary>
        Task GotoBluetoothSettings()
        {
            Xamarin.Essentials.AppInfo.ShowSettingsUI();
            return Task.CompletedTask;
        }

        /// <summary>A dropped reader is not connected again while this is set.</summary>
        bool DisabledDisconnectLogic { get; set; }

        void DisposeManager() => Dispose();

        /// <summary>The reader connected now, as a scanned device; null when none is.</summary>
        IBluetoothScannedDevice CurrentDevice => MaybeConnectedDevice;

        /// <summary>Ends the reader's listening for a card.</summary>
        void KillAllListening() => StopTransaction();

        /// <summary>The queue the manager's messages go through to the popups listening.</summary>
        VP3300MessageQueue MsgQueue => VP3300MessageQueue.Instance;
    }

    /// <summary>
    /// Whether a card-reading popup takes the reader's messages (SubscribeToCardReadingEvents).
    /// </summary>
    public class VP3300MessageQueue
    {
        public static VP3300MessageQueue Instance { get; } = new VP3300MessageQueue();

        public bool IsSubscribed { get; private set; }

        public void SubscribeMessageQueue(bool subscribe) => IsSubscribed = subscribe;
    }

    public enum VP3300SDKReaderSignal
    {
        StartSearchForDevice,
        Disconnected
    }
}
