// Stand-in for Xamarin.iOS's CoreBluetooth: a central manager with no radio. It never powers on, so it
// finds no peripherals; the types carry what 005's Bluetooth services read.
using System;
using Foundation;

namespace CoreBluetooth
{
	public enum CBManagerState { Unknown = 0, Resetting = 1, Unsupported = 2, Unauthorized = 3, PoweredOff = 4, PoweredOn = 5 }
	public enum CBCentralManagerState { Unknown = 0, Resetting = 1, Unsupported = 2, Unauthorized = 3, PoweredOff = 4, PoweredOn = 5 }

	public class CBUUID : NSObject
	{
		readonly string uuid;
		CBUUID (string uuid) { this.uuid = uuid.ToUpperInvariant (); }
		public static CBUUID FromString (string theString) => new CBUUID (theString);
		public override bool Equals (object obj) => obj is CBUUID other && other.uuid == uuid;
		public override int GetHashCode () => uuid.GetHashCode ();
		public override string ToString () => uuid;
	}

	public class CBService : NSObject
	{
		public CBService (CBUUID uuid) { UUID = uuid; }
		public CBUUID UUID { get; }
		public CBPeripheral Peripheral { get; set; }
	}

	public class CBPeripheral : NSObject
	{
		public string Name { get; set; }
		public NSUuid Identifier { get; set; }
		public CBService [] Services { get; set; } = Array.Empty<CBService> ();
	}

	public class CBCentralManagerDelegate : NSObject
	{
		public virtual void UpdatedState (CBCentralManager central) { }
		public virtual void DiscoveredPeripheral (CBCentralManager central, CBPeripheral peripheral, NSDictionary advertisementData, NSNumber RSSI) { }
		public virtual void ConnectedPeripheral (CBCentralManager central, CBPeripheral peripheral) { }
		public virtual void FailedToConnectPeripheral (CBCentralManager central, CBPeripheral peripheral, NSError error) { }
	}

	public class CBCentralInitOptions
	{
		public bool ShowPowerAlert { get; set; }
	}

	public class CBCentralManager : NSObject
	{
		public CBCentralManager () { }
		public CBCentralManager (CoreFoundation.DispatchQueue queue) { }
		public CBCentralManager (CBCentralManagerDelegate centralDelegate, CoreFoundation.DispatchQueue queue) { Delegate = centralDelegate; }
		public CBCentralManager (CBCentralManagerDelegate centralDelegate, CoreFoundation.DispatchQueue queue, CBCentralInitOptions options) : this (centralDelegate, queue) { }
		public CBCentralManagerDelegate Delegate { get; set; }
		/// <summary>
		/// Fixed at PoweredOff, so the scans below never set IsScanning and no delegate hears a
		/// state change; CoreBluetooth reports the radio's actual state.
		/// </summary>
		public CBManagerState State { get; } = CBManagerState.PoweredOff;
		public bool IsScanning { get; private set; }
		public void ScanForPeripherals (CBUUID [] peripheralUuids) => IsScanning = State == CBManagerState.PoweredOn;
		public void ScanForPeripherals (CBUUID serviceUuid) => IsScanning = State == CBManagerState.PoweredOn;
		public void StopScan () => IsScanning = false;
		/// <summary>
		/// Fails at once through the delegate with an empty error; CoreBluetooth attempts the
		/// connection and answers later.
		/// </summary>
		public void ConnectPeripheral (CBPeripheral peripheral) => Delegate?.FailedToConnectPeripheral (this, peripheral, new NSError ());
	}
}
