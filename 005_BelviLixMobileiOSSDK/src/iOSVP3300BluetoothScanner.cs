/*
 * Scans for card readers with CoreBluetooth. StartScanning creates a nested delegate and a central
 * manager bound to it. The delegate starts an unfiltered scan when the state becomes PoweredOn
 * and, for each discovered peripheral, raises OnNewPeripheral with the best peripheral offering a
 * fixed service. The BluetoothDelegate setter wires the delegate's three events to handlers that
 * log and re-raise them as this class's events. StopScanning, also registered on the cancellation
 * token, stops the scan, disposes both objects and clears every event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BelviLix.Common;
using CoreBluetooth;
using ExternalAccessory;

namespace BelviLix.Mobile.iOS.SDK;

public class iOSVP3300BluetoothScanner
    : IVP3300BluetoothScanner
{
    private readonly ILogger logger;
    /// <summary>
    /// Holds one scan session's objects; StopScanning treats a non-null manager as an active
    /// session.
    /// </summary>
    private CustomUICustomCBCentralDelegate bluetoothDelegate;
    private CBCentralManager customUIBluetoothManager;

    /// <inheritdoc/>
    public event Action<IBluetoothScannedDevice> OnDevicesScanned;

    /// <inheritdoc/>
    public event Action OnScanStarted;

    /// <inheritdoc/>
    public event Action OnBluetoothDisabled;

    /// <inheritdoc/>
    public event Action<OnRequestPermissionArg> OnBluetoothPermissionsGrantResult;

    /// <inheritdoc/>
    public event Action OnBluetoothPermissionsNotGranted;

    public iOSVP3300BluetoothScanner(ILogger logger)
        => this.logger = logger;

    private ILogger Logger
    => logger;

    /// <summary>
    /// The setter subscribes the handlers on any non-null delegate; assigning null stores null
    /// without subscribing.
    /// </summary>
    private CustomUICustomCBCentralDelegate BluetoothDelegate {
        get => bluetoothDelegate;

        set {
            if (value != null) {
                value.OnBluetoothDisabled += BluetoothDelegate_OnBluetoothDisabled;
                value.OnScanStarted += BluetoothDelegate_OnScanStarted;
                value.OnNewPeripheral += OnNewPeripheralHandler;
            }

            bluetoothDelegate = value;
        }
    }

    private CBCentralManager CustomUIBluetoothManager {
        set => customUIBluetoothManager = value;
    }

    /// <inheritdoc/>
    public void RequestPermissions() {
        // Passes no filter and no completion handler, so the picker's result is not observed here.
        EAAccessoryManager.SharedAccessoryManager.ShowBluetoothAccessoryPicker(null, null);
    }

    private void BluetoothDelegate_OnBluetoothDisabled() {
        Logger.Log("iOSPlatformBinding", "BluetoothDelegate_OnBluetoothDisabled");
        OnBluetoothDisabled?.Invoke();
    }

    private void BluetoothDelegate_OnScanStarted() {
        Logger.Log("iOSPlatformBinding", "BluetoothDelegate_OnScanStarted");
        OnScanStarted?.Invoke();
    }

    /// <summary>
    /// Scans with CoreBluetooth until StopScanning or the token: the central's delegate starts the
    /// scan once Bluetooth is on and reports each reader it finds.
    /// </summary>
    public void StartScanning(CancellationToken token) {
        // The delegate must be assigned first because the next line reads the bluetoothDelegate
        // field. In the other order the manager would get null. The null queue sends callbacks to
        // the main queue.
        BluetoothDelegate = new CustomUICustomCBCentralDelegate();
        CustomUIBluetoothManager = new CBCentralManager(bluetoothDelegate, null);
        // If the token is already cancelled, Register runs StopScanning right away and tears down
        // the session just created.
        token.Register(StopScanning);
    }

    /// <inheritdoc/>
    public void Dispose() {
        // Disposes only the delegate: it does not stop the scan or dispose the manager, and
        // OnBluetoothDisabled and both permission events keep their subscribers.
        var localDelegate = bluetoothDelegate;
        if (localDelegate != null) {
            localDelegate.Dispose();
        }

        customUIBluetoothManager = null;
        bluetoothDelegate = null;
        OnDevicesScanned = null;
        OnScanStarted = null;
    }

    /// <inheritdoc/>
    public void StopScanning() {
        Logger.Log("iOSPlatformBinding", $"In iOSPlatformBinding.StopScanForBluetoothDevices");

        // A null manager means no session or one already stopped, so a second call, such as token
        // cancellation after a manual stop, only logs.
        var localDelegate = customUIBluetoothManager;
        if (localDelegate != null) {
            // StopScan is called only while the manager reports scanning.
            if (localDelegate.IsScanning) {
                localDelegate.StopScan();
            }

            // StartScanning sets the delegate and the manager together, so a non-null manager
            // implies the delegate is non-null here.
            bluetoothDelegate.Dispose();
            customUIBluetoothManager?.Dispose();
            bluetoothDelegate = null;
            customUIBluetoothManager = null;

            OnDevicesScanned = null;
            OnScanStarted = null;
            OnBluetoothDisabled = null;
            OnBluetoothPermissionsGrantResult = null;
            OnBluetoothPermissionsNotGranted = null;
        }

        Logger.Log("iOSPlatformBinding", $"In iOSPlatformBinding.StopScanForBluetoothDevices->Scan Stopped");
    }

    /// <summary>
    /// Re-raises each reported reader to OnDevicesScanned subscribers after logging its name.
    /// </summary>
    private void OnNewPeripheralHandler(BluetoothScannedDevice newPeripheral) {
        Logger.Log("iOSPlatformBinding", $"{nameof(OnNewPeripheralHandler)}: {newPeripheral.Name}");
        OnDevicesScanned?.Invoke(newPeripheral);
    }

    /// <summary>
    /// Turns central-manager callbacks into three events: scanning started, Bluetooth disabled and
    /// new peripheral.
    /// </summary>
    public class CustomUICustomCBCentralDelegate
        : CBCentralManagerDelegate
    {
        public event Action<BluetoothScannedDevice> OnNewPeripheral;

        public event Action OnScanStarted;

        public event Action OnBluetoothDisabled;

        /// <inheritdoc />
        public override void UpdatedState(CBCentralManager central) {
            // PoweredOn scans all peripherals (null UUID array) and then raises OnScanStarted;
            // PoweredOff raises OnBluetoothDisabled; every other state does nothing.
            if (central.State == CBManagerState.PoweredOn) {
                central.ScanForPeripherals((CBUUID[])null);
                OnScanStarted?.Invoke();
            } else if (central.State == CBManagerState.PoweredOff) {
                OnBluetoothDisabled?.Invoke();
            }
        }

        /// <inheritdoc />
        public override void DiscoveredPeripheral(CBCentralManager central, CBPeripheral peripheral, Foundation.NSDictionary advertisementData, Foundation.NSNumber RSSI) {
            List<CBService> matchingPeripheralDevices = new List<CBService>();
            CBPeripheral bestPeripheral = null;

            // A null Services collection keeps the empty list, so GetBestPeripheral always gets a
            // list.
            matchingPeripheralDevices = peripheral.Services?.Where(service => service.UUID.Equals(CBUUID.FromString("7270"))).ToList() ?? matchingPeripheralDevices;
            bestPeripheral = BestPeripheral.GetBestPeripheral(matchingPeripheralDevices);
            // When no best peripheral exists, no event is raised for this discovery.
            if (bestPeripheral == null) {
                return;
            }

            // The name fills both of the first two arguments; the identifier is passed as a
            // string, or null when it is absent.
            BluetoothScannedDevice newPeripheral = new BluetoothScannedDevice(bestPeripheral.Name, bestPeripheral.Name, bestPeripheral.Identifier?.ToString());

            OnNewPeripheral?.Invoke(newPeripheral);
        }
    }
}
