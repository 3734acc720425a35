// Stand-in for Xamarin.iOS's ExternalAccessory: no accessory is ever attached.
using System;
using Foundation;

namespace ExternalAccessory
{
	public class EAAccessory : NSObject
	{
		public string Name { get; set; }
	}

	public class EAAccessoryManager : NSObject
	{
		public static EAAccessoryManager SharedAccessoryManager { get; } = new EAAccessoryManager ();
		public EAAccessory [] ConnectedAccessories => Array.Empty<EAAccessory> ();
		/// <summary>
		/// Shows no picker: completion runs at once with a null error.
		/// </summary>
		public void ShowBluetoothAccessoryPicker (NSPredicate predicate, Action<NSError> completion) => completion?.Invoke (null);
	}
}
