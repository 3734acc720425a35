using System;
using System.Runtime.InteropServices;

using Foundation;
using ObjCRuntime;
using CoreGraphics;
using ApiDefinition;

namespace NativeLibrary {
	/// <summary>
	/// The native class handle is looked up once by name, and every message sent to BRAMETOBleMgr
	/// itself goes through it.
	/// </summary>
	[Register ("BRAMETOBleMgr", true)]
	public class BRAMETOBleMgr : NSObject {
		static readonly IntPtr class_ptr =
			Class.GetHandle ("BRAMETOBleMgr");

		public override IntPtr ClassHandle { get { return class_ptr; } }

		[Export ("init")]
		public BRAMETOBleMgr () : base (NSObjectFlag.Empty)
		{
			// This is false when the runtime type is a subclass from another assembly. Messages
			// then go to the superclass, so the native method runs instead of dispatching back
			// into the subclass's own overrides.
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
			if (IsDirectBinding) {
				InitializeHandle (Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("init")), "init");
			} else {
				InitializeHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("init")), "init");
			}
		}

		protected BRAMETOBleMgr (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
		}

		/// <summary>
		/// Wraps a native instance that already exists, without sending init a second time.
		/// </summary>
		protected internal BRAMETOBleMgr (IntPtr handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
		}

		// -(void)stopDiscovering;
		[Export ("stopDiscovering")]
		public virtual void StopDiscovering ()
		{
			if (IsDirectBinding) {
				Messaging.void_objc_msgSend (this.Handle, Selector.GetHandle ("stopDiscovering"));
			} else {
				Messaging.void_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("stopDiscovering"));
			}
		}

		public NSObject Delegate {
			get { return WeakDelegate; }
			set { WeakDelegate = value; }
		}

		// -(int)discoverDevices;
		[Export ("discoverDevices")]
		public virtual int DiscoverDevices {
			// Each read sends discoverDevices to the native object. Reading this property starts a
			// discovery rather than returning a stored value.
			get {
				if (IsDirectBinding) {
					return Messaging.int_objc_msgSend (this.Handle, Selector.GetHandle ("discoverDevices"));
				} else {
					return Messaging.int_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("discoverDevices"));
				}
			}
		}

		// +(BRAMETOBleMgr *)sharedController;
		[Export ("sharedController")]
		public static BRAMETOBleMgr SharedController {
			get {
				// Returns null when the native side returns nil. Otherwise the managed wrapper for
				// that handle is returned, so repeated reads refer to the same native object.
				BRAMETOBleMgr ret = Runtime.GetNSObject<BRAMETOBleMgr> (Messaging.IntPtr_objc_msgSend (class_ptr, Selector.GetHandle ("sharedController")));
				return ret;
			}
		}

		[Export ("delegate", ArgumentSemantic.Retain)]
		public virtual NSObject WeakDelegate {
			get {
				NSObject ret;
				if (IsDirectBinding) {
					ret = Runtime.GetNSObject (Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("delegate")));
				} else {
					ret = Runtime.GetNSObject (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("delegate")));
				}
				return ret;
			}
			[param: NullAllowed]
			set {
				// A null value becomes a nil handle, which clears the native delegate.
				IntPtr native_value = value.GetHandle ();
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("setDelegate:"), native_value);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, Selector.GetHandle ("setDelegate:"), native_value);
				}
			}
		}
	}

#if NATIVELIBRARY_GENERATED_PROTOCOLS // generated model class and wrapper of a protocol whose definition (ObjCApi.cs) is built: one of the two per compile
	internal sealed class BRAMETOBleMgrDelegateWrapper : BaseWrapper, ITBDBleMgrDelegate {
		public BRAMETOBleMgrDelegateWrapper (IntPtr handle, bool owns) : base (handle, owns)
		{
		}

		// -(void)didDiscoverDevice:(BRAMETOBleDevice *)device :(int)error;
		[Export ("didDiscoverDevice::")]
		public void DidDiscoverDevice (BRAMETOBleDevice device, int error)
		{
			// A null device throws ArgumentNullException before any message is sent.
			IntPtr native_device = device.GetNonNullHandle ("device");
			Messaging.void_objc_msgSend_IntPtr_int (this.Handle, Selector.GetHandle ("didDiscoverDevice::"), native_device, error);
		}
	}

	[Model]
	[Register ("ApiDefinition__NativeLibrary_BRAMETOBleMgrDelegate", false)]
	public abstract class BRAMETOBleMgrDelegate : NSObject, ITBDBleMgrDelegate {
		[Export ("init")]
		protected BRAMETOBleMgrDelegate () : base (NSObjectFlag.Empty)
		{
			// Always false here, because the registered native class is this managed subclass. The
			// init message must therefore go to the superclass.
			IsDirectBinding = false;
			InitializeHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("init")), "init");
		}

		protected BRAMETOBleMgrDelegate (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = false;
		}

		protected internal BRAMETOBleMgrDelegate (IntPtr handle) : base (handle)
		{
			IsDirectBinding = false;
		}

		// -(void)didDiscoverDevice:(BRAMETOBleDevice *)device :(int)error;
		[Export ("didDiscoverDevice::")]
		public abstract void DidDiscoverDevice (BRAMETOBleDevice device, int error);
	}
#endif
}
