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

namespace BelviLix.Common
{
    using System;
    using System.Reactive;
    using System.Reactive.Linq;

    /// <summary>
    /// What the SDK's swipe screen (SwipeSDKViewModel) reads of the manager: its connection as
    /// observables and as a status, the reader's properties and battery, and the SDK's flow messages.
    /// </summary>
    public partial interface IVP3300Manager
    {
        IObservable<Unit> DeviceConnectedObservable => Observable.FromEvent(h => OnConnected += h, h => OnConnected -= h);

        IObservable<Unit> DeviceDisconnectedObservable => Observable.FromEvent(h => OnDisconnected += h, h => OnDisconnected -= h);

        VP3300DeviceStatus Status => IsConnected ? VP3300DeviceStatus.Connected : VP3300DeviceStatus.Disconnected;

        VP3300ReaderProperties Properties => new VP3300ReaderProperties(DeviceType.ToString());

        /// <summary>The reader's library here reports no battery value: there is nothing to refresh.</summary>
        System.Threading.Tasks.Task RefreshBatteryValueAsync() => System.Threading.Tasks.Task.CompletedTask;

        VP3300ManagerSDK SDK => new VP3300ManagerSDK(this);
    }

    public enum VP3300DeviceStatus
    {
        Disconnected,
        Connected
    }

    public class VP3300ReaderProperties
    {
        public VP3300ReaderProperties(string deviceHardware) => DeviceHardware = deviceHardware;

        /// <summary>The reader's model.</summary>
        public string DeviceHardware { get; }
    }

    /// <summary>
    /// The manager's messages as the SDK's transaction flow hears them: the reader's drop as a
    /// VP3300ManagerMessageDeviceDisconnected, the others as they are.
    /// </summary>
    public class VP3300ManagerSDK
    {
        private readonly IVP3300Manager manager;

        public VP3300ManagerSDK(IVP3300Manager manager) => this.manager = manager;

        public IObservable<VP3300ManagerMessage> StartTransactionFlowMessageObservable =>
            Observable.FromEvent<VP3300ManagerMessage>(h => manager.OnMessage += h, h => manager.OnMessage -= h)
                .Select(message => message == VP3300ManagerMessage.Disconnected ? new VP3300ManagerMessageDeviceDisconnected() : message);
    }

    public class VP3300ManagerMessageDeviceDisconnected : VP3300ManagerMessage
    {
        public VP3300ManagerMessageDeviceDisconnected() : base(Disconnected)
        {
        }
    }

    /// <summary>Start the SDK's transaction flow once the reader is connected; its sender hears what was done.</summary>
    public class VP3300ManagerMessageStartFlowIfConnected : VP3300ManagerMessage
    {
        public enum Action
        {
            Started
        }

        public VP3300ManagerMessageStartFlowIfConnected() : base(Starting)
        {
        }

        public event System.Action<Action> ActionTaken;

        public void OnActionTaken(Action action) => ActionTaken?.Invoke(action);
    }

    /// <summary>Start the SDK's transaction flow; already started when the reader it was started on is the one asked about.</summary>
    public class VP3300ManagerMessageStartFlow : VP3300ManagerMessage
    {
        public enum Action
        {
            NotStarted,
            Started
        }

        private readonly string startedOnHardware;

        public VP3300ManagerMessageStartFlow(string startedOnHardware = null) : base(Starting) => this.startedOnHardware = startedOnHardware;

        public Action CheckAction(string deviceHardware) => startedOnHardware != null && startedOnHardware == deviceHardware ? Action.Started : Action.NotStarted;
    }
}
