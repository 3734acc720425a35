using BelviLix.Common;
using ExternalAccessory;

namespace BelviLix.Mobile.iOS.SDK
{
	/// <summary>
	/// Bluetooth services
	/// </summary>
	public class IOSBluetoothServices
		: IBluetoothServices
	{
		/// <summary>
		/// IBluetoothServices.BluetoothEnabled implementation for iOS
		/// </summary>
		public bool BluetoothEnabled
			=> EAAccessoryManager.SharedAccessoryManager.ConnectedAccessories.Length > 0;
	}
}
