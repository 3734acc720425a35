using System;
using System.Threading;
using System.Threading.Tasks;
using BelviLix.Common;
using Xamarin.Forms;

namespace BelviLix.Mobile.iOS.SDK
{
	/// <summary>
	/// The bond service's half the fast link's kickstarter and the pairing view models call
	/// (IFirstDeviceBondService), over the platform's reader scan (the DependencyService's
	/// IVP3300BluetoothScanner) and the app's reader (IVP3300Manager): the first reader the scan
	/// finds (by name when one is given) is kept; connecting it bonds it.
	/// </summary>
	public partial class iOSFirstDeviceBondService
	{
		private static readonly TimeSpan ScanTimeout = TimeSpan.FromSeconds(10);

		private IBluetoothScannedDevice bondedDevice;
		private bool bluetoothDisabled;
		private bool bondingLocked;

		private static IVP3300BluetoothScanner Scanner => DependencyService.Get<IVP3300BluetoothScanner>();

		private static IVP3300Manager Reader => DIContainer.Instance.Resolve<IVP3300Manager>();

		/// <summary>The scan's start, under the name the interface gives it.</summary>
		public event Action OnBluetoothScanStartedOrPending
		{
			add => OnBluetoothScanStarted += value;
			remove => OnBluetoothScanStarted -= value;
		}

		/// <summary>On, until a scan finds Bluetooth off.</summary>
		public Task<bool?> BluetoothOn => Task.FromResult<bool?>(!bluetoothDisabled);

		/// <summary>iOS asks no location permission for Bluetooth.</summary>
		public bool? LocationPermissionsGranted => true;

		public IBluetoothScannedDevice BondedDevice => bondedDevice;

		public async Task<IBluetoothScannedDevice> FirstDeviceMaybeCached(string name)
		{
			if (bondedDevice != null && (name == null || bondedDevice.Name == name))
				return bondedDevice;

			var scanner = Scanner;
			var found = new TaskCompletionSource<IBluetoothScannedDevice>();
			void Scanned(IBluetoothScannedDevice device)
			{
				if (name == null || device.Name == name)
					found.TrySetResult(device);
			}
			void Disabled()
			{
				bluetoothDisabled = true;
				found.TrySetResult(null);
			}

			scanner.OnDevicesScanned += Scanned;
			scanner.OnBluetoothDisabled += Disabled;
			using (var timeout = new CancellationTokenSource(ScanTimeout))
			using (timeout.Token.Register(() => found.TrySetResult(null)))
			{
				OnBluetoothScanStarted?.Invoke();
				scanner.StartScanning(timeout.Token);
				var device = await found.Task;
				scanner.StopScanning();
				scanner.OnDevicesScanned -= Scanned;
				scanner.OnBluetoothDisabled -= Disabled;
				return device;
			}
		}

		public bool IsDeviceBonded(string name) => bondedDevice != null && bondedDevice.Name == name;

		/// <summary>Connects the reader of this name; connected, it is the bonded one.</summary>
		public async Task ConnectToDeviceByName(string name)
		{
			if (bondingLocked)
				return;
			var device = new BluetoothScannedDevice(name, name, null);
			OnBondStarted?.Invoke(device);
			if (!await Reader.Connect(name))
				return;
			bondedDevice = device;
			OnPairedDevice?.Invoke(bondedDevice);
		}

		public void LockFirstDeviceBonding() => bondingLocked = true;

		public void UnlockFirstDeviceBonding() => bondingLocked = false;

		public Task HandleStartScanningForDevices()
		{
			OnBluetoothScanStarted?.Invoke();
			Scanner.Start();
			return Task.CompletedTask;
		}

		public Task HandleStopScanningForDevices()
		{
			StopScan();
			Scanner.StopScanning();
			return Task.CompletedTask;
		}
	}
}
