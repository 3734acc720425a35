/*
 * Runs a CoreBluetooth pairing flow through a nested central-manager delegate. Once Bluetooth is
 * powered on, the delegate scans, picks a best peripheral among those offering a fixed service,
 * and connects to it when it matches an optional known device name. The service holds that
 * delegate and its manager, raises events for permission results and for unauthorized and
 * powered-off states, and keeps IsScanning. StopScan drops both references. Dispose drops the
 * delegate, detaches its connection callback and clears every event. RequestPermissions shows the
 * system accessory picker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BelviLix.Common;
using BelviLix.Mobile.iOS.SDK;
using CoreBluetooth;
using ExternalAccessory;

namespace BelviLix.Mobile.iOS.SDK
{


	public partial class iOSFirstDeviceBondService
		: IFirstDeviceBondService
	{
		private readonly ILogger logger;
		/// <summary>
		/// StopScan nulls both fields, but only while a delegate is held; Dispose nulls only the
		/// delegate.
		/// </summary>
		private CustomUICustomCBCentralDelegate bluetoothDelegate;
		private CBCentralManager customUIBluetoothManager;
		private IScannedDeviceProxy lastScannedDevice;

		/// <inheritdoc/>
		public event Action<IBluetoothScannedDevice> OnPairedDevice;

		/// <inheritdoc/>
		public event Action<IBluetoothScannedDevice> OnBondStarted;

		/// <inheritdoc/>
		public event Action OnBluetoothScanStarted;

		/// <inheritdoc/>
		public event Action OnBluetoothDisabled;

		/// <inheritdoc/>
		public event Action iOS_OnBluetoothUnauthorized;

		/// <inheritdoc/>
		public bool IsScanning
		{ get; private set; } = false;

		/// <inheritdoc/>
		public event Action<OnRequestPermissionArg> OnBluetoothPermissionsGrantResult;

		/// <inheritdoc/>
		public event Action OnBluetoothPermissionsNotGranted;
		private ILogger Logger 
			=> logger;

		/// <summary>
		/// Both setters are write-only, so reads go straight to the backing fields.
		/// </summary>
		private CustomUICustomCBCentralDelegate BluetoothDelegate {
			set => bluetoothDelegate = value;
		}

		private CBCentralManager CustomUIBluetoothManager {
			set => customUIBluetoothManager = value;
		}

		/// <summary>
		/// Log dereferences the logger without a null check, so a null logger makes the first Log
		/// call throw.
		/// </summary>
		public iOSFirstDeviceBondService(ILogger logger) {
			this.logger = logger;
		}

		/// <inheritdoc/>
		public void Dispose() {
			Log("FirstDeviceBond.Dispose");

			// The local copy makes the null check and the write act on the same instance.
			var localCustomDelegate = bluetoothDelegate;
			if (localCustomDelegate != null) {
				// With the callback cleared, a later ConnectedPeripheral on that delegate neither
				// stops the scan nor calls back.
				localCustomDelegate.OnConnectedPeripheral = null;
			}

			bluetoothDelegate = null;
			OnPairedDevice = null;
			OnBondStarted = null;
			OnBluetoothScanStarted = null;
			OnBluetoothDisabled = null;
			iOS_OnBluetoothUnauthorized = null;
			OnBluetoothPermissionsGrantResult = null;
			OnBluetoothPermissionsNotGranted = null;

			IsScanning = false;
		}

		/// <inheritdoc/>
		public void RequestPermissions() {
			Log("FirstDeviceBond.RequestPermissions");

			// Passes no filter and no completion handler, so the picker's result is not observed
			// here.
			EAAccessoryManager.SharedAccessoryManager.ShowBluetoothAccessoryPicker(null, null);
		}

		/// <inheritdoc/>
		public void StopScan() {
			Log("FirstDeviceBond.StopScan");
			TryUnregisterDisposeCBDelegate();
			//Setting IsScanning false here immediately, to ensure that case
			//StopScan could be called right after BondDevice, and all the sequence would
			//work without issues
			IsScanning = false;
		}

		/// <summary>
		/// Matches the delegate's OnSetIsScanning callback shape and only marks the service as
		/// scanning.
		/// </summary>
		private void BluetoothDelegate_SetIsScanning() {
			Log("FirstDeviceBond.BluetoothDelegate_SetIsScanning");
			IsScanning = true;
		}

		/// <summary>
		/// Matches the delegate's OnNewState callback shape. Every state first raises the
		/// grant-result event with CTI, then at most one of the branches below runs. For example,
		/// Unauthorized raises the grant result and then iOS_OnBluetoothUnauthorized, and leaves
		/// IsScanning unchanged.
		/// </summary>
		private void BluetoothDelegate_OnNewState(CBManagerState newState) {
			Log($"FirstDeviceBond.BluetoothDelegate_OnNewState: {newState}");
			OnRequestPermissionArg args = new OnRequestPermissionArg()
			{
				DeviceBestPeripheral = DeviceBestPeripheralEnum.CTI,
			};
			OnBluetoothPermissionsGrantResult?.Invoke(args);

			// Only PoweredOn sets IsScanning; states such as Resetting or Unsupported raise just
			// the grant-result event.
			if (newState == CBManagerState.PoweredOn) {
				Log("FirstDeviceBond.BluetoothDelegate_OnNewState PoweredOn");
				IsScanning = true;
			}

			if (newState == CBManagerState.Unauthorized) {
				Log("FirstDeviceBond.BluetoothDelegate_OnNewState Unauthorized");
				iOS_OnBluetoothUnauthorized?.Invoke();
			}

			if (newState == CBManagerState.PoweredOff) {
				Log("FirstDeviceBond.BluetoothDelegate_OnNewState PoweredOff");
				OnBluetoothDisabled?.Invoke();
			}
			Log($"FirstDeviceBond.BluetoothDelegate_OnNewState->End: {newState}");
		}

		private void OnConnectedPeripheralHandler() {
			Log("FirstDeviceBond.OnConnectedPeripheralHandler");
		}

		private void OnFirstPeripheralHandler(IScannedDeviceProxy device) {
		}

		private void TryUnregisterDisposeCBDelegate() {
			Log("FirstDeviceBond.TryUnregisterDisposeCBDelegate");
			var localCustomDelegate = bluetoothDelegate;
			// When no delegate is held, nothing is cleared, even if a manager reference remains.
			if (localCustomDelegate != null) {
				customUIBluetoothManager = null;
				bluetoothDelegate = null;
			}
			Log("FirstDeviceBond.TryUnregisterDisposeCBDelegate->DONE");
		}
		private void Log(string message) 
			=> Logger.Log("iOSFirstDeviceBondService", message);

		/// <summary>
		/// Holds the callbacks through write-only properties and acts on CoreBluetooth events; a
		/// null MaybeKnownDevice means any best peripheral is accepted.
		/// </summary>
		internal class CustomUICustomCBCentralDelegate
			: CBCentralManagerDelegate
		{
			private ILogger Logger;
			private IBluetoothScannedDevice MaybeKnownDevice;
			private Action onSetIsScanning;
			private Action<CBManagerState> onNewState;
			private Action<IScannedDeviceProxy> onFirstPeripheral;
			private Action onConnectedPeripheral;

			private void Log(string message)
				=> Logger.Log("UICustomCBCentralDelegate", message);

			public Action OnSetIsScanning
			{ set => onSetIsScanning = value; }

			public Action<CBManagerState> OnNewState
			{ set => onNewState = value; }

			public Action<IScannedDeviceProxy> OnFirstPeripheral
			{ set => onFirstPeripheral = value; }

			public Action OnConnectedPeripheral
			{ set => onConnectedPeripheral = value; }

			public CustomUICustomCBCentralDelegate(IBluetoothScannedDevice maybeKnownDevice, ILogger logger)
			{
				Logger = logger;
				MaybeKnownDevice = maybeKnownDevice;
			}

			/// <inheritdoc />
			protected override void Dispose(bool disposing)
			{
				// Clears only the scanning callback; the state, peripheral and connection
				// callbacks stay set.
				OnSetIsScanning = null;
			}

			/// <inheritdoc />
			public override void ConnectedPeripheral(CBCentralManager central, CBPeripheral peripheral)
			{
				// The logged flag is true when the central has no delegate or the central is null.
				Log($"UICustomCBCentralDelegate.ConnectedPeripheral CBCentralManager:{central?.Delegate == null}");
				var localCallback = onConnectedPeripheral;
				// The scan stops only when a callback is set, so a single connection ends
				// scanning; without a callback, scanning continues.
				if (localCallback != null) {
					central.StopScan();
					localCallback();
				}
			}

			/// <inheritdoc />
			public override void FailedToConnectPeripheral(CBCentralManager central, CBPeripheral peripheral, Foundation.NSError error)
			{
				Log($"UICustomCBCentralDelegate.FailedToConnectPeripheral CBPeripheral: {peripheral?.Name}");
			}

			/// <inheritdoc />
			public override void UpdatedState(CBCentralManager central)
			{
				// The scan starts only on PoweredOn, and the null UUID cast picks the overload
				// that scans for all peripherals. The two callbacks below fire for every state,
				// including PoweredOff.
				if (central.State == CBManagerState.PoweredOn) {
					Log($"UICustomCBCentralDelegate.UpdatedState to {central.State}, calling ScanForPeripherals");
					central.ScanForPeripherals((CBUUID)null);
				}
				Log($"UICustomCBCentralDelegate.UpdatedState->SetIsScanning: {onSetIsScanning == null}");
				onSetIsScanning?.Invoke();

				Log($"UICustomCBCentralDelegate.UpdatedState->OnNewState: {onNewState == null}");
				onNewState?.Invoke(central.State);
			}

			/// <inheritdoc />
			public override void DiscoveredPeripheral(CBCentralManager central, CBPeripheral peripheral, Foundation.NSDictionary advertisementData, Foundation.NSNumber RSSI)
			{
				Log($"UICustomCBCentralDelegate.DiscoveredPeripheral {MaybeKnownDevice?.Name}");
				// loadData returns as soon as its polling task is started, so discovery goes on
				// without waiting for it.
				loadData();

				// A null Services collection becomes an empty sequence, so the filter never throws
				// on it.
				var matchingPeripheralDevices = (peripheral.Services ?? Array.Empty<CBService>()).Where(service => service.UUID.Equals(CBUUID.FromString("7270")));
				Log($"UICustomCBCentralDelegate.DiscoveredPeripheral {matchingPeripheralDevices.Count()}");
				// The result is checked for null, so no connection is attempted when nothing
				// qualifies.
				var bestPeripheral = BestPeripheral.GetBestPeripheral(matchingPeripheralDevices);
				Log($"UICustomCBCentralDelegate.DiscoveredPeripheral {bestPeripheral?.Name}");

				// Connects only when a best peripheral exists and either no device is known or the
				// peripheral's name contains the known name. For example, a known name "01" and a
				// peripheral named "Reader-01" connect. A peripheral with a null name fails the ??
				// false test and is skipped.
				if (bestPeripheral != null && (MaybeKnownDevice == null || (bestPeripheral?.Name?.Contains(MaybeKnownDevice?.Name) ?? false))) {
					Logger.Log("FirstDeviceBond.DiscoveredPeripheral.CreateBond");
					central.ConnectPeripheral(bestPeripheral);
				} else {
					Logger.Log("FirstDeviceBond.DiscoveredPeripheral.DontCreateBond");
				}

				// Creates and starts a task that polls the connected accessories, keeping those
				// with an exact fixed name. The foreach below runs right after Start, without
				// waiting for the task.
				async void loadData() {
					List<EAAccessory> myAccesories = new List<EAAccessory>();

					new Task(() => {

						// Each empty poll sleeps one second, so five failed polls take about five
						// seconds; the first poll with a match adds the matches and ends the loop.
						for (int i = 0; i < 5; i++) {
							Log($"UICustomCBCentralDelegate {myAccesories.Count()}");
							List<EAAccessory> acrAccesories;
							acrAccesories = EAAccessoryManager.SharedAccessoryManager.ConnectedAccessories.Where(x => x.Name == "ACR3901U-A1").ToList();
							if (acrAccesories.Any()) {
								myAccesories.AddRange(acrAccesories);
								break;
							}
							System.Threading.Thread.Sleep(1000);
						}
					}).Start();
					foreach (EAAccessory accessory in myAccesories) {
						Log($"UICustomCBCentralDelegate {accessory.Name}");
					}
				}
			}
		}
	}
}
