using System;
using System.Runtime.InteropServices;

using Foundation;
using ObjCRuntime;
using CoreFoundation;
using CoreGraphics;
using ApiDefinition;

namespace NativeLibrary {
	/// <summary>
	/// Binds the native Bluetooth connection, a subclass of BRAMETOBaseConnection.
	/// </summary>
	[Register ("BRAMETOBluetoothConnection", true)]
	public class BRAMETOBluetoothConnection : BRAMETOBaseConnection {
		static readonly IntPtr class_ptr =
			Class.GetHandle ("BRAMETOBluetoothConnection");

		public override IntPtr ClassHandle { get { return class_ptr; } }

		[Export ("init")]
		public BRAMETOBluetoothConnection () : base (NSObjectFlag.Empty)
		{
			// This is false for subclasses from other assemblies, which then send every message to
			// the superclass implementation so their overrides are not re-entered.
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
			if (IsDirectBinding) {
				InitializeHandle (Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("init")), "init");
			} else {
				InitializeHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("init")), "init");
			}
		}

		protected BRAMETOBluetoothConnection (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
		}

		/// <summary>
		/// Wraps an existing native instance; init is not sent again.
		/// </summary>
		protected internal BRAMETOBluetoothConnection (IntPtr handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
		}

		// @property (strong, nonatomic) BRAMETODevice * currentDevice;
		[Export ("currentDevice", ArgumentSemantic.Retain)]
		public virtual BRAMETODevice CurrentDevice {
			get {
				BRAMETODevice ret;
				if (IsDirectBinding) {
					// This is null when the native property is nil.
					ret = Runtime.GetNSObject<BRAMETODevice> (Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("currentDevice")));
				} else {
					ret = Runtime.GetNSObject<BRAMETODevice> (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("currentDevice")));
				}
				return ret;
			}
			set {
				// Null is rejected with ArgumentNullException, so this setter cannot clear the
				// device even though the getter can return null.
				IntPtr native_value = value.GetNonNullHandle ("value");
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("setCurrentDevice:"), native_value);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, Selector.GetHandle ("setCurrentDevice:"), native_value);
				}
			}
		}
	}

	/// <summary>
	/// Holds the prefix, serial number and UUID as strings. Each setter rejects null, and each
	/// getter may return null.
	/// </summary>
	[Register ("BRAMETOBluetoothConnectionParams", true)]
	public class BRAMETOBluetoothConnectionParams : BRAMETOBaseConnectionParams {
		static readonly IntPtr class_ptr =
			Class.GetHandle ("BRAMETOBluetoothConnectionParams");

		public override IntPtr ClassHandle { get { return class_ptr; } }

		[Export ("init")]
		public BRAMETOBluetoothConnectionParams () : base (NSObjectFlag.Empty)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
			if (IsDirectBinding) {
				InitializeHandle (Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("init")), "init");
			} else {
				InitializeHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("init")), "init");
			}
		}

		protected BRAMETOBluetoothConnectionParams (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
		}

		protected internal BRAMETOBluetoothConnectionParams (IntPtr handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
		}

		// @property (nonatomic, strong) NSString * prefix;
		[Export ("prefix", ArgumentSemantic.Retain)]
		public virtual string Prefix {
			get {
				if (IsDirectBinding) {
					// CFString.FromHandle returns null for a nil native string.
					return CFString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("prefix")));
				} else {
					return CFString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("prefix")));
				}
			}
			set {
				// Null is rejected before any native string is allocated.
				if (value == null) throw new ArgumentNullException ("value");
				// The temporary native string belongs to this setter and is released after the
				// send. The native strong property keeps its own reference.
				IntPtr native_value = CFString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("setPrefix:"), native_value);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, Selector.GetHandle ("setPrefix:"), native_value);
				}
				CFString.ReleaseNative (native_value);
			}
		}

		// @property (nonatomic, strong) NSString * serialNumber;
		[Export ("serialNumber", ArgumentSemantic.Retain)]
		public virtual string SerialNumber {
			get {
				if (IsDirectBinding) {
					return CFString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("serialNumber")));
				} else {
					return CFString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("serialNumber")));
				}
			}
			set {
				// Same rule as Prefix: null throws, and the temporary native string is released
				// after the send.
				if (value == null) throw new ArgumentNullException ("value");
				IntPtr native_value = CFString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("setSerialNumber:"), native_value);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, Selector.GetHandle ("setSerialNumber:"), native_value);
				}
				CFString.ReleaseNative (native_value);
			}
		}

		// @property (nonatomic, strong) NSString * UUID;
		[Export ("UUID", ArgumentSemantic.Retain)]
		public virtual string UUID {
			get {
				if (IsDirectBinding) {
					return CFString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("UUID")));
				} else {
					return CFString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("UUID")));
				}
			}
			set {
				// Same rule as Prefix: null throws, and the temporary native string is released
				// after the send.
				if (value == null) throw new ArgumentNullException ("value");
				IntPtr native_value = CFString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("setUUID:"), native_value);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, Selector.GetHandle ("setUUID:"), native_value);
				}
				CFString.ReleaseNative (native_value);
			}
		}
	}

	/// <summary>
	/// Holds the chip and contactless configuration. String properties are converted between
	/// managed and native strings on every access. Collections are passed as native objects by
	/// handle.
	/// </summary>
	[Register ("BRAMETOConfigData", true)]
	public class BRAMETOConfigData : NSObject {
		static readonly IntPtr class_ptr =
			Class.GetHandle ("BRAMETOConfigData");

		public override IntPtr ClassHandle { get { return class_ptr; } }

		[Export ("init")]
		public BRAMETOConfigData () : base (NSObjectFlag.Empty)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
			if (IsDirectBinding) {
				InitializeHandle (Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("init")), "init");
			} else {
				InitializeHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("init")), "init");
			}
		}

		protected BRAMETOConfigData (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
		}

		protected internal BRAMETOConfigData (IntPtr handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
		}

		// @property (nonatomic, strong) NSString * ctlsAppData;
		[Export ("ctlsAppData", ArgumentSemantic.Retain)]
		public virtual string CtlsAppData {
			get {
				if (IsDirectBinding) {
					return CFString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("ctlsAppData")));
				} else {
					return CFString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("ctlsAppData")));
				}
			}
			set {
				// Null throws ArgumentNullException. An empty string is passed through unchanged.
				if (value == null) throw new ArgumentNullException ("value");
				IntPtr native_value = CFString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("setCtlsAppData:"), native_value);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, Selector.GetHandle ("setCtlsAppData:"), native_value);
				}
				CFString.ReleaseNative (native_value);
			}
		}

		// @property (nonatomic, strong) NSMutableArray * ctlsCapks;
		[Export ("ctlsCapks", ArgumentSemantic.Retain)]
		public virtual NSMutableArray CtlsCapks {
			get {
				NSMutableArray ret;
				if (IsDirectBinding) {
					// This is null when the native array is nil.
					ret = Runtime.GetNSObject<NSMutableArray> (Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("ctlsCapks")));
				} else {
					ret = Runtime.GetNSObject<NSMutableArray> (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("ctlsCapks")));
				}
				return ret;
			}
			set {
				// The array is passed by handle without conversion. Null throws
				// ArgumentNullException.
				IntPtr native_value = value.GetNonNullHandle ("value");
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("setCtlsCapks:"), native_value);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, Selector.GetHandle ("setCtlsCapks:"), native_value);
				}
			}
		}

		// @property (nonatomic, strong) NSString * ctlsTerminalData;
		[Export ("ctlsTerminalData", ArgumentSemantic.Retain)]
		public virtual string CtlsTerminalData {
			get {
				if (IsDirectBinding) {
					return CFString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("ctlsTerminalData")));
				} else {
					return CFString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("ctlsTerminalData")));
				}
			}
			set {
				if (value == null) throw new ArgumentNullException ("value");
				IntPtr native_value = CFString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("setCtlsTerminalData:"), native_value);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, Selector.GetHandle ("setCtlsTerminalData:"), native_value);
				}
				CFString.ReleaseNative (native_value);
			}
		}

		// @property (nonatomic, strong) NSMutableDictionary * emvAppData;
		[Export ("emvAppData", ArgumentSemantic.Retain)]
		public virtual NSMutableDictionary EmvAppData {
			get {
				NSMutableDictionary ret;
				if (IsDirectBinding) {
					// This is null when the native dictionary is nil.
					ret = Runtime.GetNSObject<NSMutableDictionary> (Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("emvAppData")));
				} else {
					ret = Runtime.GetNSObject<NSMutableDictionary> (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("emvAppData")));
				}
				return ret;
			}
			set {
				// The dictionary is passed by handle. Null throws ArgumentNullException.
				IntPtr native_value = value.GetNonNullHandle ("value");
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("setEmvAppData:"), native_value);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, Selector.GetHandle ("setEmvAppData:"), native_value);
				}
			}
		}

		// @property (nonatomic, strong) NSMutableArray * emvCapks;
		[Export ("emvCapks", ArgumentSemantic.Retain)]
		public virtual NSMutableArray EmvCapks {
			get {
				NSMutableArray ret;
				if (IsDirectBinding) {
					ret = Runtime.GetNSObject<NSMutableArray> (Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("emvCapks")));
				} else {
					ret = Runtime.GetNSObject<NSMutableArray> (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("emvCapks")));
				}
				return ret;
			}
			set {
				// The array is passed by handle. Null throws ArgumentNullException.
				IntPtr native_value = value.GetNonNullHandle ("value");
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("setEmvCapks:"), native_value);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, Selector.GetHandle ("setEmvCapks:"), native_value);
				}
			}
		}

		// @property (nonatomic, strong) NSString * emvTerminalData;
		[Export ("emvTerminalData", ArgumentSemantic.Retain)]
		public virtual string EmvTerminalData {
			get {
				if (IsDirectBinding) {
					return CFString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("emvTerminalData")));
				} else {
					return CFString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("emvTerminalData")));
				}
			}
			set {
				// Null throws before allocation. The native string is released after the send.
				if (value == null) throw new ArgumentNullException ("value");
				IntPtr native_value = CFString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("setEmvTerminalData:"), native_value);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, Selector.GetHandle ("setEmvTerminalData:"), native_value);
				}
				CFString.ReleaseNative (native_value);
			}
		}
	}

#if NATIVELIBRARY_GENERATED_PROTOCOLS // generated model class and wrapper of a protocol whose definition (ObjCApi.cs) is built: one of the two per compile
	/// <summary>
	/// Forwards the callback protocol to a native object that implements it. The owns flag is
	/// passed on to BaseWrapper.
	/// </summary>
	internal sealed class BRAMETOConnectionCallbackWrapper : BaseWrapper, ITBDConnectionCallback {
		public BRAMETOConnectionCallbackWrapper (IntPtr handle, bool owns) : base (handle, owns)
		{
		}

		// -(void)BRAMETOConnectionCallback_didConnectionResult:(BRAMETODevice *)device;
		[Export ("BRAMETOConnectionCallback_didConnectionResult:")]
		public void BRAMETOConnectionCallback_didConnectionResult (BRAMETODevice device)
		{
			// A null device throws ArgumentNullException, and the callback is not sent.
			IntPtr native_device = device.GetNonNullHandle ("device");
			Messaging.void_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("BRAMETOConnectionCallback_didConnectionResult:"), native_device);
		}
	}

	/// <summary>
	/// Model base class for connection callbacks. Subclasses must implement the single callback,
	/// which receives the device whose connection result is being reported.
	/// </summary>
	[Model]
	[Register ("BRAMETOConnectionCallback", false)]
	public abstract class BRAMETOConnectionCallback : NSObject, ITBDConnectionCallback {
		[Export ("init")]
		protected BRAMETOConnectionCallback () : base (NSObjectFlag.Empty)
		{
			// Always false: the native class is registered for the managed subclass, so init goes
			// to the superclass.
			IsDirectBinding = false;
			InitializeHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("init")), "init");
		}

		protected BRAMETOConnectionCallback (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = false;
		}

		protected internal BRAMETOConnectionCallback (IntPtr handle) : base (handle)
		{
			IsDirectBinding = false;
		}

		// -(void)BRAMETOConnectionCallback_didConnectionResult:(BRAMETODevice *)device;
		[Export ("BRAMETOConnectionCallback_didConnectionResult:")]
		public abstract void BRAMETOConnectionCallback_didConnectionResult (BRAMETODevice device);
	}
#endif
}
