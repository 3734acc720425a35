using System.Collections.Generic;
using System.Linq;
using CoreBluetooth;
using CoreFoundation;
using Foundation;
using VP3300IOSSDK;
using VP3300INTERFACE.VP3300SDK.Devices;

namespace SDKSDKDemo
{
	/// <summary>
	/// The reader's Bluetooth LE link as the IDTech Bluetooth service drives it (IOSIDTechBluetoothService):
	/// after setup a scan collects the readers in reach; a connect by name, address or identifier picks one
	/// of them and connects it; disconnect and destroy let it go.
	/// </summary>
	public static class VP3XCommon
	{
		private static readonly List<CBPeripheral> discovered = new List<CBPeripheral>();

		private static CBCentralManager central;

		/// <summary>The text the reader shows while idle.</summary>
		private static string idleMessage;

		public static bool IsConnected { get; private set; }

		public static bool IsScanning => central?.IsScanning == true;

		public static string SelectedBLEDevice { get; private set; }

		public static bool LoggingEnabled { get; set; }

		public static void SetIdleMessage(string message) => idleMessage = message;

		public static void SetupBLE(BRAMETOSettings2 settings)
		{
			central ??= new CBCentralManager(new CentralDelegate(), DispatchQueue.MainQueue);
		}

		public static void ScanBluetoothLEDevices() => central?.ScanForPeripherals((CBUUID[])null);

		public static CBPeripheral GetDiscoveredDeviceOrNull(string uuid) =>
			discovered.FirstOrDefault(p => string.Equals(p.Identifier?.AsString(), uuid, System.StringComparison.OrdinalIgnoreCase));

		public static void SetupBLEWithPeripheral(CBPeripheral peripheral)
		{
			SelectedBLEDevice = peripheral.Name;
			central?.ConnectPeripheral(peripheral);
		}

		/// <summary>Connects the discovered reader the settings name (by name, else by address); false when none is in reach.</summary>
		public static bool Setup(ApiSettings settings, string source)
		{
			var reader = discovered.FirstOrDefault(p => settings.blue_Name != null ? p.Name == settings.blue_Name : p.Identifier?.AsString() == settings.blue_Mac);
			if (reader == null)
				return false;
			SetupBLEWithPeripheral(reader);
			return true;
		}

		/// <summary>No transaction runs over the link itself: nothing to stop.</summary>
		public static void StopTransaction()
		{
		}

		public static bool Disconnect()
		{
			var wasConnected = IsConnected;
			IsConnected = false;
			SelectedBLEDevice = null;
			return wasConnected;
		}

		public static void DisconnectDevice() => Disconnect();

		public static bool Destroy()
		{
			Disconnect();
			central?.StopScan();
			central = null;
			discovered.Clear();
			return true;
		}

		public static void Dispose() => Destroy();

		private class CentralDelegate : CBCentralManagerDelegate
		{
			public override void DiscoveredPeripheral(CBCentralManager central, CBPeripheral peripheral, NSDictionary advertisementData, NSNumber RSSI)
			{
				if (!discovered.Contains(peripheral))
					discovered.Add(peripheral);
			}

			public override void ConnectedPeripheral(CBCentralManager central, CBPeripheral peripheral) => IsConnected = true;

			public override void FailedToConnectPeripheral(CBCentralManager central, CBPeripheral peripheral, NSError error)
			{
				IsConnected = false;
				SelectedBLEDevice = null;
			}
		}
	}
}

namespace VP3300INTERFACE.VP3300SDK.Devices
{
	/// <summary>The kind of reader a connect is for.</summary>
	public enum deviceType { EMV_BLE }

	/// <summary>Where a transaction's card data comes from.</summary>
	public enum TransactionSource { NFC }

	/// <summary>The reader's connect settings (IOSIDTechBluetoothService): its Bluetooth name or address, its kind.</summary>
	public class ApiSettings
	{
		public string blue_Mac;
		public string blue_Name;
		public bool blue_bAutoDetect;
		public deviceType CurrentDeviceType;

		public string ActiveDevice => blue_Name ?? blue_Mac;
	}
}

namespace BelviLix.Mobile.Common.Services
{
	/// <summary>Runs a step later, on the main thread.</summary>
	public class AppDispatcher
	{
		public void DispatchDelayedHandler(System.Action action, int delayMilliseconds) =>
			System.Threading.Tasks.Task.Delay(delayMilliseconds).ContinueWith(_ => Xamarin.Forms.Device.BeginInvokeOnMainThread(action));
	}
}

namespace BelviLix.Common
{
	/// <summary>The reader's settings a host may give (IOSIDTechBluetoothService): the text it shows while idle, none by default.</summary>
	public static class Config
	{
		public static string IdleMessage { get; set; }
	}
}
