/*
 * Connects a card reader named by parsed deep-link arguments and passes progress and errors to the
 * UI. KickstartVP3300Async checks Bluetooth and scans for the named reader, or for any reader when
 * no name is given. It then either connects directly to a bonded device or goes through
 * FirstBondService_OnPairedDevice_OK. Card reader manager messages drive what happens next:
 * connected, busy, scan-could-not-begin and discovery-stop. The UI sets single callbacks through
 * write-only properties and subscribes to three events. The methods share state in _deepLinkArgs,
 * currentDevice, PendingKickstartJob and the busy and lock flags.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using BelviLix.Common;

namespace BelviLix
{
    public partial class DeepLinkFastKickstarter : IDeepLinkFastKickstarter, IKickstarterLocker, IKickstarterDeepLinkArgsProvider, IDisposable
    {
        /// <summary>
        /// Shown when the scan yields no device but location permission was not explicitly refused.
        /// </summary>
        const string LocationOffMessage = "Location services are turned off.\nCan not connect.";
        /// <summary>
        /// The three Action fields used by events combine handlers with += and -=; the others hold
        /// one delegate each, replaced by their ToUI_ setters.
        /// </summary>
        Action<DeepLinkFastParameters> newDeepLinkParameters;
        Action differentDeviceDettachDisconnected;
        Action differentDeviceAttachDisconnected;
        Action<string> scanStarted;
        Action connectedDeviceStartTransaction;
        Action differentDeviceConnecting;
        Action differentDeviceConnected;
        Action connectedToDevice;
        Action connectingToDevice;
        Action<string> pairingErrorMessage;
        Action<string> swipeMessage;
        /// <summary>
        /// Once set, KickstartVP3300Async returns early, so a second kickstart does nothing.
        /// </summary>
        IBluetoothScannedDevice currentDevice;
        /// <summary>
        /// Supplies the device name, device type and trigger type that select which branches run
        /// below.
        /// </summary>
        DeepLinkFastParseResult _deepLinkArgs;
        readonly ILogger Logger;
        readonly IDeepLinkFastTimeoutProvider DeepLinkFastTimeoutProvider;
        readonly IFirstDeviceBondService FirstBondService;
        readonly IVP3300Manager CardReaderManager;
        /// <summary>
        /// Holds the connect task for a bonded device while it runs; while it is non-null, a new
        /// kickstart returns at once.
        /// </summary>
        Task PendingKickstartJob;
        /// <summary>
        /// True from the Bluetooth check until the scan result is handled, so overlapping
        /// kickstarts return early.
        /// </summary>
        bool kickStartBusy;
        bool kickstartingLocked;

        /// <summary>
        /// The prefix goes only to the manager's static log; the debug output gets the bare
        /// message.
        /// </summary>
        void Log(string message) { IVP3300ManagerBase.IVP3300Manager_LogMessage("DeepLinkFastKickstarter: " + message); Debug.WriteLine(message); }

        public event Action<DeepLinkFastParameters> OnNewDeepLinkParameters
        {
            add { newDeepLinkParameters += value; }
            remove { newDeepLinkParameters -= value; }
        }

        public Action ToUI_DifferentDevice_DettachDisconnected { set { differentDeviceDettachDisconnected = value; } }

        public Action ToUI_DifferentDevice_AttachDisconnected { set { differentDeviceAttachDisconnected = value; } }

        public Action<string> ToUI_OnKickstarter_ScanStarted { set { scanStarted = value; } }

        public Action ToUI_OnKickstarterConnectedDevice_StartTransaction { set { connectedDeviceStartTransaction = value; } }

        public Action ToUI_OnKickstarterDifferentDeviceConnecting { set { differentDeviceConnecting = value; } }

        public Action ToUI_OnKickstarterDifferentDeviceConnected { set { differentDeviceConnected = value; } }

        public Action ToUI_OnKickstarter_ConnectedToDevice { set { connectedToDevice = value; } }

        public Action ToUI_OnKickstarter_ConnectingToDevice { set { connectingToDevice = value; } }

        /// <summary>
        /// Each read creates a new lambda, and each call starts a connect by name on the bond
        /// service.
        /// </summary>
        public Func<string, Task> FromUI_ConnectToDeviceDelegate => async deviceName =>
        {
            await FirstBondService.ConnectToDeviceByName(deviceName);
        };

        public DeviceFoundAndPairedDelegate FromUI_DeviceFoundAndPairedDelegate { get; }

        /// <summary>
        /// The device passed to StartBondSearch is not used; bonding goes by CurrentDeviceName.
        /// </summary>
        public Action<IBluetoothScannedDevice> FromUI_StartBondSearchDelegate
        {
            get => StartBondSearch;
        }

        /// <summary>
        /// Null when no deep-link args are set or they carry no Bluetooth name; several paths treat
        /// null as "any reader" or skip their work.
        /// </summary>
        public string CurrentDeviceName => _deepLinkArgs?.bluetoothName;

        public event Action<string> OnPairingErrorMessage
        {
            add { pairingErrorMessage += value; }
            remove { pairingErrorMessage -= value; }
        }

        public event Action<string> OnSwipeMessage
        {
            add { swipeMessage += value; }
            remove { swipeMessage -= value; }
        }

        public IBluetoothScannedDevice CurrentDevice { set { currentDevice = value; } }

        public DeepLinkFastParseResult DeepLinkArgs { set { _deepLinkArgs = value; } }

        /// <summary>
        /// Built fresh on each read and throws if DeepLinkArgs was never set. Only the layout value
        /// "PHONE" makes the first argument true, and the last argument is the literal false.
        /// </summary>
        public DeepLinkFastParameters DeepLinkParameters
        {
            get
            {
                return new DeepLinkFastParameters(_deepLinkArgs.layoutInfo == "PHONE", _deepLinkArgs.tcpEndpoint, _deepLinkArgs.apiKey,
                    _deepLinkArgs.fastSearchKey, _deepLinkArgs.bluetoothName, false);
            }
        }

        public DeepLinkFastKickstarter(IFirstDeviceBondService firstBondService, IVP3300Manager cardReaderManager, IDeepLinkFastTimeoutProvider deepLinkFastTimeoutProvider, ILogger logger)
        {
            FirstBondService = firstBondService;
            CardReaderManager = cardReaderManager;
            DeepLinkFastTimeoutProvider = deepLinkFastTimeoutProvider;
            Logger = logger;

            // Card reader handlers stay attached for the object's lifetime and are removed in
            // Dispose.
            CardReaderManagerSubscription(true);

            // Passing false only detaches the bond service handlers; nothing here attaches them.
            FirstDeviceBondServiceSubscriptions(false);
        }

        public void Dispose()
        {
            CardReaderManagerSubscription(false);
            FirstDeviceBondServiceSubscriptions(false);
        }

        void FirstBondService_OnBluetoothScanStartedOrPending_SetMessage()
        {
            BelviLixApp.IVP3300Manager_Pairing_Message = "Locating card reader...";
        }

        /// <summary>
        /// True attaches both handlers and returns early, and false removes the same two; attaching
        /// twice would invoke each handler twice per event.
        /// </summary>
        protected void CardReaderManagerSubscription(bool subscribe)
        {
            if(subscribe)
            {
                CardReaderManager.OnPermissionsForeverDenied += CardReaderManager_OnPermissionsForeverDenied;
                CardReaderManager.OnMessage += CardReaderManager_OnMessage;
                return;
            }

            CardReaderManager.OnPermissionsForeverDenied -= CardReaderManager_OnPermissionsForeverDenied;
            CardReaderManager.OnMessage -= CardReaderManager_OnMessage;
        }

        void CardReaderManager_OnPermissionsForeverDenied()
        {
            pairingErrorMessage?.Invoke($"Location Permissions are Forever Denied.\nCan not connect to {CurrentDeviceName}.");
        }

        void CardReaderManager_OnMessage(VP3300ManagerMessage message)
        {
            // Busy handling runs before the args null check; it guards itself through
            // CurrentDeviceName, which is null when args are null.
            StartTransaction_DifferentDevice_MaybeBusy(message);

            if (_deepLinkArgs == null) return;

            // Only the "Connected" message takes this branch; other messages fall through to the
            // scan and discovery checks.
            var isConnected = message == "Connected";
            if (isConnected)
            {
                Log("Connected: " + CurrentDeviceName);

                // The debug-trigger branch returns before UnlockKickstarting, so in that case the
                // lock stays set.
                LockKickstarting();
                
                if (_deepLinkArgs.triggerType == "DEBUG-TEST-DIFFERENT-DEVICE-CONNECTED-NOTIFY-UI")
                {
                    CardReaderManager_OnDifferentDeviceConnected_NotifyUI();
                    return;
                }
                if (_deepLinkArgs.triggerType == "START-TRANSACTION")
                {
                    connectedDeviceStartTransaction?.Invoke();
                }

                UnlockKickstarting();

                return;
            }

            // A message containing "Can't begin" means the scan did not start. A device the bond
            // service already holds is then connected; with none, the user is asked to pair.
            var cantBeginScan = message.message.Contains("Can't begin");
            if (cantBeginScan)
            {
                IBluetoothScannedDevice bondedDevice = FirstBondService.BondedDevice;
                if (bondedDevice == null)
                {
                    scanStarted($"Can't connect to: {CurrentDeviceName}. Is the phone paired with the device?");
                    return;
                }
                FirstBondService_OnPairedDevice_OK(bondedDevice);
                return;
            }

            // When discovery stops, the bonding lock taken in StartBondSearch is released so a
            // later bond can start.
            bool discoveryStopped = message == VP3300ManagerMessage.DiscoveryStop;
            if (discoveryStopped)
            {
                FirstBondService.UnlockFirstDeviceBonding();
                return;
            }
        }

        void FirstDeviceBondServiceSubscriptions(bool subscribe)
        {
            if (subscribe)
            {
                FirstBondService.OnBondStarted += FirstDeviceBondService_OnBondStarted;
                FirstBondService.OnBluetoothDisabled += FirstDeviceBondService_OnBluetoothDisabled;
                return;
            }

            FirstBondService.OnBondStarted -= FirstDeviceBondService_OnBondStarted;
            FirstBondService.OnBluetoothDisabled -= FirstDeviceBondService_OnBluetoothDisabled;
        }

        /// <summary>
        /// A started bond releases the first-device bonding lock taken in StartBondSearch.
        /// </summary>
        void FirstDeviceBondService_OnBondStarted(IBluetoothScannedDevice device)
        {
            FirstBondService.UnlockFirstDeviceBonding();
        }

        void FirstDeviceBondService_OnBluetoothDisabled()
        {
            UnlockKickstarting();
        }

        /// <summary>
        /// A true value locks kickstarting and a false value unlocks it.
        /// </summary>
        bool ExternalLock { set { if (value) LockKickstarting(); else UnlockKickstarting(); } }

        public void LockKickstarting()
        {
            kickstartingLocked = true;
        }

        public void UnlockKickstarting()
        {
            kickstartingLocked = false;
        }

        /// <summary>
        /// Async void, so callers can neither await it nor catch its exceptions. It returns early
        /// if a connect is pending, a kickstart is running, a device is already set, or the deep
        /// link asks for no device type.
        /// </summary>
        async public void KickstartVP3300Async()
        {
            Log("KickstartVP3300Async()");
            if (PendingKickstartJob != null)
            {
                Log("  -  already pending, cancel");
                return;
            }
            if (kickStartBusy)
            {
                Log($"  -  busy");
                return;
            }
            if (currentDevice != null)
            {
                Log($"  -  already connected to: " + currentDevice.PunchDeviceName);
                return;
            }

            // DeepLinkArgs must be assigned before calling, since it is read here without a null
            // check.
            if (_deepLinkArgs.deviceType == DeviceFinderTypes.None) return;

            Log($"   **** Kickstart deviceFilter " + _deepLinkArgs.deviceType);

            IBluetoothScannedDevice maybeDevice = null;
            // Set before the first await, so a second call made during the Bluetooth check or the
            // scan stops at the busy check.
            kickStartBusy = true;
            Task<bool?> bluetoothOnResult = FirstBondService.BluetoothOn;
            Log("   . . . check Bluetooth ON");
            // A null result counts as off: null ?? false gives false, so the method stops.
            if (!(await bluetoothOnResult ?? false))
            {
                Log("   . . . Bluetooth is off->cancel and exit");
                swipeMessage("Can not search for reader\nBluetooth is off.");
                kickStartBusy = false;
                return;
            }
            else
            {
                Log("   . . . Bluetooth is on");
                // Both branches show the scanning message and differ only in the log text; a null
                // name shows the generic "Searching card reader" text.
                string maybeDeviceName = _deepLinkArgs.bluetoothName;
                if (maybeDeviceName == null)
                {
                    Log($"   . . . device name null. searching for any reader..");
                    StartConnection_ShowScanningMessage(maybeDeviceName);
                }
                else
                {
                    Log($"   . . . device name: {maybeDeviceName}. searching..");
                    StartConnection_ShowScanningMessage(maybeDeviceName);
                }

                maybeDevice = await FirstBondService.FirstDeviceMaybeCached(maybeDeviceName);
                // A null permission result does not block the connect; only an explicit false
                // does.
                bool? permissionResult = FirstBondService.LocationPermissionsGranted;
                Log($"   . . . App location permission result done");

                // Refused permission is reported ahead of a missing device. For example, a found
                // device with permission false still stops with the permission message.
                if (maybeDevice == null || permissionResult == false)
                {
                    string foundDeviceAsString = maybeDevice == null ? "<null>" : maybeDevice.PunchDeviceName;
                    Log($"DeepLink_Continue: BluetoothScan result FAILED. Received: {foundDeviceAsString} ");
                    if (permissionResult == false)
                    {
                        Log("Location Permission not granted. No connection.");
                        swipeMessage("Location Permission not granted.\nNo connection.");
                        kickStartBusy = false;
                        return;
                    }
                    Log("ERROR: Bluetooth scan returned null -> " + LocationOffMessage);
                    swipeMessage(LocationOffMessage);
                    kickStartBusy = false;
                    return;
                }
            }

            // The busy flag is cleared before connecting; from here on, the pending task is what
            // blocks a re-entrant kickstart.
            CurrentDevice = maybeDevice;
            kickStartBusy = false;

            if (FirstBondService.IsDeviceBonded(CurrentDeviceName))
            {
                // Stored so that calls arriving while the connect runs see it and return early.
                PendingKickstartJob = FromUI_ConnectToDeviceDelegate(CurrentDeviceName);
                try
                {
                    await PendingKickstartJob;
                }
                catch (Exception ex)
                {
                    Log("  -  connect failed: " + ex.Message);
                }
                finally
                {
                    // The task is cleared once the connect ends, whether or not it succeeded.
                    PendingKickstartJob = null;
                }
                return;
            }

            // A found but unbonded device goes through the paired-device path, which connects by
            // the deep-link name.
            FirstBondService_OnPairedDevice_OK(maybeDevice);
        }

        /// <summary>
        /// The deviceName argument is ignored; only the connected callback is raised.
        /// </summary>
        void ToUI_Reattach_Disconnected(string deviceName)
        {
            connectedToDevice();
        }

        void ToUI_DifferentDevice_Connecting()
        {
            differentDeviceConnecting();
        }

        void CardReaderManager_OnDifferentDeviceConnected_NotifyUI()
        {
            differentDeviceConnected();
        }

        /// <summary>
        /// Acts only on RequestBusy when a target name is known. With the debug trigger and a
        /// connected reader of another name, the UI is notified; no connected reader also counts,
        /// because a null name differs. Every other case restarts listening for a transaction.
        /// </summary>
        void StartTransaction_DifferentDevice_MaybeBusy(VP3300ManagerMessage message)
        {
            if (CurrentDeviceName == null) return;

            bool isBusy = message == VP3300ManagerMessage.RequestBusy;
            if(!isBusy) return;

            bool isPairedDifferentDevice = CardReaderManager.MaybeConnectedDevice?.PunchDeviceName != CurrentDeviceName;
            bool sendNotifyUIMessage = _deepLinkArgs.triggerType == "DEBUG-TEST-DIFFERENT-DEVICE-CONNECTED-NOTIFY-UI" && isPairedDifferentDevice;
            if (sendNotifyUIMessage)
            {
                CardReaderManager_OnDifferentDeviceConnected_NotifyUI();
            }
            else
            {
                CardReaderManager.StartListeningTransaction();
            }
        }

        /// <summary>
        /// Re-publishes the deep-link parameters to subscribers only when some permission was
        /// refused.
        /// </summary>
        void FirstDeviceFinder_OnBluetoothPermissionsGrantResult(OnRequestPermissionArg e)
        {
            if (e.AllGranted == false)
            {
                newDeepLinkParameters?.Invoke(DeepLinkParameters);
            }
        }

        /// <summary>
        /// Notifies the UI only when the deep-link device is already bonded.
        /// </summary>
        void StartConnection_OnConnecting_NotifyUI()
        {
            if (FirstBondService.IsDeviceBonded(CurrentDeviceName))
            {
                connectingToDevice();
            }
        }

        void Kickstarter_Initiated_OnConnected()
        {
            if (FirstBondService.IsDeviceBonded(CurrentDeviceName))
            {
                OnConnected_Subscribe_B();
            }
        }

        /// <summary>
        /// Passes a built "connected" message so the delayed handler takes its connected branch.
        /// </summary>
        void OnConnected_Subscribe_B()
        {
            Log("OnConnected_Subscribe_B");
            connectedToDevice();
            StartConnectionAsync_Android_MaybeDeviceNotPaired(new VP3300ManagerMessage("connected"));
        }

        void StartConnection_ShowScanningMessage(string pairedDeviceNameGivenToSDK)
        {
            if (pairedDeviceNameGivenToSDK == null)
            {
                scanStarted?.Invoke("Searching card reader");
                return;
            }
            scanStarted?.Invoke($"Searching card reader: {pairedDeviceNameGivenToSDK}");
        }

        /// <summary>
        /// Waits one second before acting. The exact lowercase "connected" either notifies the UI
        /// for the same-device debug trigger or starts a transaction. Any other text reports a
        /// connection error, with an OTA/power hint for DeviceNotFoundOrOTA.
        /// </summary>
        async void StartConnectionAsync_Android_MaybeDeviceNotPaired(VP3300ManagerMessage message)
        {
            Log("  Before Wait: message:" + message.message);
            await Task.Delay(1000);
            Log("  After Wait: message:" + message.message);

            switch (message.message)
            {
                case "connected":
                    if (_deepLinkArgs.triggerType == "DEBUG-TEST-SAME-DEVICE-CONNECTED-NOTIFY-UI")
                    {
                        connectedToDevice();
                        return;
                    }
                    if (_deepLinkArgs.triggerType == "START-TRANSACTION")
                    {
                        connectedDeviceStartTransaction?.Invoke();
                    }
                    break;

                default:
                    connectingToDevice();

                    String baseMessage = $"Can't open connection with: {CurrentDeviceName}.\nError: {message.message}";
                    string deviceNotFoundMessage = (message == VP3300ManagerMessage.DeviceNotFoundOrOTA) ? "\nOTA or not powered?" : "";
                    swipeMessage($"{baseMessage}{deviceNotFoundMessage}");
                    break;
            }
        }

        /// <summary>
        /// For RequestBusy only, the stop is awaited before listening restarts, so the restart
        /// cannot overlap the stop.
        /// </summary>
        async void StartTransaction_MaybeSDKBusyHandler(VP3300ManagerMessage message)
        {
            if (CurrentDeviceName == null) return;

            bool isBusy = message == VP3300ManagerMessage.RequestBusy;
            if (!isBusy) return;

            await CardReaderManager.StopListeningTransactionAsync();
            CardReaderManager.StartListeningTransaction();
        }

        /// <summary>
        /// Releases the bonding lock and stores the device before connecting; the connect uses the
        /// deep-link name, not the device's own name.
        /// </summary>
        async void FirstBondService_OnPairedDevice_OK(IBluetoothScannedDevice maybePairedDevice)
        {
            scanStarted($"Connecting ({CurrentDeviceName}) reader");
            connectingToDevice();
            FirstBondService.UnlockFirstDeviceBonding();
            CurrentDevice = maybePairedDevice;

            await FromUI_ConnectToDeviceDelegate(CurrentDeviceName);
        }

        /// <summary>
        /// Locks first-device bonding, which a bond-started event or a discovery-stop message
        /// releases. It then waits one second on a pool thread, so BondCurrentDevice and its UI
        /// callback run off the caller's thread.
        /// </summary>
        async void StartBondSearch(IBluetoothScannedDevice device)
        {
            FirstBondService.LockFirstDeviceBonding();
            differentDeviceAttachDisconnected();
            await Task.Run(async () =>
            {
                await Task.Delay(1000);
                BondCurrentDevice();
            });
        }

        /// <summary>
        /// Bonds by CurrentDeviceName, so DeepLinkArgs must carry the reader's name.
        /// </summary>
        void BondCurrentDevice()
        {
            CardReaderManager.TryBondDevice(CurrentDeviceName);
            connectingToDevice();
        }
    }
}
