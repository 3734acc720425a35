using System.Threading.Tasks;

namespace BelviLix.Common
{
    /// <summary>
    /// What the reader popups and the swipe screens ask of the manager (AbstractCardReadingViewModel4,
    /// AbstractVP3300ViewModel): its message queue, an end to all listening, the Bluetooth settings.
    /// </summary>
    public partial interface IVP3300Manager
    {
        VP3300MessageQueue MsgQueue { get; }

        /// <summary>Stops the scan and the transaction the reader listens for.</summary>
        void KillAllListening()
        {
            BluetoothScanner()?.StopScanning();
            _ = StopListeningTransactionAsync();
        }

        /// <summary>Opens the phone's settings, where Bluetooth is turned on.</summary>
        Task GotoBluetoothSettings()
        {
            Xamarin.Essentials.AppInfo.ShowSettingsUI();
            return Task.CompletedTask;
        }
    }

    /// <summary>The manager's messages as a reader popup listens to them: whether one does.</summary>
    public class VP3300MessageQueue
    {
        public bool Subscribed { get; private set; }

        public void SubscribeMessageQueue(bool subscribe) => Subscribed = subscribe;
    }

    public partial class VP3300Manager
    {
        public VP3300MessageQueue MsgQueue { get; } = new VP3300MessageQueue();
    }
}
