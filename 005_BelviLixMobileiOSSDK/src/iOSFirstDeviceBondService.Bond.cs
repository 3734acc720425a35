using System;
using System.Threading.Tasks;
using BelviLix.Common;
using CoreBluetooth;

namespace BelviLix.Mobile.iOS.SDK
{
	/// <summary>
	/// IFirstDeviceBondService over CoreBluetooth: a scan (the central's delegate) connects the
	/// first reader found, or the one of the name asked for; the reader it connected is the one
	/// bonded. iOS asks for no location permission for Bluetooth.
	/// </summary>
	public partial class iOSFirstDeviceBondService
	{
		/// <summary>How long a bond waits for the reader to answer.</summary>
		private static readonly TimeSpan BondTimeout = TimeSpan.FromSeconds(30);

		private CBManagerState? bluetoothState;
		private TaskCompletionSource<IBluetoothScannedDevice> bonding;
		private bool bondingLocked;

		public event Action OnBluetoothScanStartedOrPending
		{
			add => OnBluetoothScanStarted += value;
			remove => OnBluetoothScanStarted -= value;
		}

		public Task<bool?> BluetoothOn => Task.FromResult(bluetoothState == null ? (bool?)null : bluetoothState == CBManagerState.PoweredOn);

		public bool? LocationPermissionsGranted => true;

		public IBluetoothScannedDevice BondedDevice { get; private set; }

		public bool IsDeviceBonded(string name) => BondedDevice != null && BondedDevice.Name == name;

		public void LockFirstDeviceBonding() => bondingLocked = true;

		public void UnlockFirstDeviceBonding() => bondingLocked = false;

		public Task HandleStartScanningForDevices() => Bond(null);

		public Task HandleStopScanningForDevices()
		{
			StopScan();
			bonding?.TrySetResult(null);
			return Task.CompletedTask;
		}

		public async Task<IBluetoothScannedDevice> FirstDeviceMaybeCached(string name)
		{
			if (BondedDevice != null && (name == null || BondedDevice.Name == name))
				return BondedDevice;
			return await Bond(name);
		}

		public Task ConnectToDeviceByName(string name) => Bond(name);

		/// <summary>
		/// Scans and connects the first reader (of this name, when one is given); the reader
		/// connected is kept and told (OnBondStarted, OnPairedDevice). Null when bonding is locked
		/// or no reader answers in time.
		/// </summary>
		private async Task<IBluetoothScannedDevice> Bond(string name)
		{
			if (bondingLocked)
				return null;
			var device = name == null ? null : new BluetoothScannedDevice(name, name, null);
			var done = bonding = new TaskCompletionSource<IBluetoothScannedDevice>();
			var centralDelegate = new CustomUICustomCBCentralDelegate(device, logger)
			{
				OnSetIsScanning = BluetoothDelegate_SetIsScanning,
				OnNewState = state =>
				{
					bluetoothState = state;
					BluetoothDelegate_OnNewState(state);
				},
				OnConnectedPeripheral = () =>
				{
					OnConnectedPeripheralHandler();
					done.TrySetResult(device ?? new BluetoothScannedDevice(null, null, null));
				},
			};
			BluetoothDelegate = centralDelegate;
			CustomUIBluetoothManager = new CBCentralManager(centralDelegate, null);
			OnBluetoothScanStarted?.Invoke();
			if (device != null)
				OnBondStarted?.Invoke(device);

			var bonded = await Task.WhenAny(done.Task, Task.Delay(BondTimeout)) == done.Task ? done.Task.Result : null;
			StopScan();
			if (bonded != null)
			{
				BondedDevice = bonded;
				OnPairedDevice?.Invoke(bonded);
			}
			return bonded;
		}
	}
}
