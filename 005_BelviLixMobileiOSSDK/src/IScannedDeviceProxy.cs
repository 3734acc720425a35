/*
 * Extends IBluetoothScannedDevice with the CoreBluetooth CBPeripheral behind a scanned device,
 * visible only inside this assembly.
 */
using CoreBluetooth;
using global::BelviLix.Common;

namespace BelviLix.Mobile.iOS.SDK
{
	internal interface IScannedDeviceProxy : IBluetoothScannedDevice
	{
		global::CoreBluetooth.CBPeripheral Device { get; }
	}
}
