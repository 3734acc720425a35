using BelviLix.Common;
using CoreBluetooth;

namespace BelviLix.Mobile.iOS.SDK
{
	/// <summary>
	/// Bluetooth services
	/// </summary>
	public class IOSBluetoothServices
		: IBluetoothServices
	{
		private readonly CBCentralManager bluetoothManager = new CBCentralManager();

		/// <summary>
		/// IBluetoothServices.BluetoothEnabled implementation for iOS
		/// </summary>
		public bool BluetoothEnabled
			=> bluetoothManager.State == CBManagerState.PoweredOn;
	}
}
