using System;

using Foundation;
using ObjCRuntime;
using ApiDefinition;

// What 010's definitions and generated classes name and no 010 file defines (013 defines its own, for the newer library,
// in its namespace VP3300IOSSDK): the command and BLE-device definitions, and the base classes of the generated
// Bluetooth connection classes, with the constructors those call and the stop/disconnect IdTechCardReaderService (005) sends.
namespace NativeLibrary {
	// @interface BRAMETOBaseCommand : NSObject
	[BaseType (typeof(NSObject))]
	public interface BRAMETOBaseCommand {
	}

	// @interface BRAMETOBleDevice : NSObject
	[BaseType (typeof(NSObject))]
	interface BRAMETOBleDevice {
	}

	[Register ("BRAMETOBaseConnection", true)]
	public class BRAMETOBaseConnection : NSObject {
		protected BRAMETOBaseConnection (NSObjectFlag t) : base (t)
		{
		}

		protected internal BRAMETOBaseConnection (IntPtr handle) : base (handle)
		{
		}

		// -(void)stopDiscovering; -(void)disconnect; (IdTechCardReaderService stops and drops a Bluetooth connection)
		[Export ("stopDiscovering")]
		public virtual void StopDiscovering ()
		{
			Messaging.void_objc_msgSend (this.Handle, Selector.GetHandle ("stopDiscovering"));
		}

		[Export ("disconnect")]
		public virtual void Disconnect ()
		{
			Messaging.void_objc_msgSend (this.Handle, Selector.GetHandle ("disconnect"));
		}
	}

	[Register ("BRAMETOBaseConnectionParams", true)]
	public class BRAMETOBaseConnectionParams : NSObject {
		protected BRAMETOBaseConnectionParams (NSObjectFlag t) : base (t)
		{
		}

		protected internal BRAMETOBaseConnectionParams (IntPtr handle) : base (handle)
		{
		}
	}
}
