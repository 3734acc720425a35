/*
 * Binds the native device object, so that each property read or write sends an Objective-C message
 * and stores nothing on the managed side. IsDirectBinding is set once by every constructor. Each
 * accessor then checks it to choose between sending the message directly to the instance and
 * sending it to the superclass. Object properties come back as managed wrappers, strings are
 * converted on each access, and the two enum properties cross as 32-bit unsigned integers.
 */
using System;
using System.Runtime.InteropServices;

using Foundation;
using ObjCRuntime;
using CoreFoundation;
using CoreGraphics;
using ApiDefinition;

namespace NativeLibrary {
	[Register ("BRAMETODevice", true)]
	public class BRAMETODevice : NSObject {
		/// <summary>
		/// Resolved by name once, when the type is initialized, and returned by ClassHandle on
		/// every read.
		/// </summary>
		static readonly IntPtr class_ptr =
			Class.GetHandle ("BRAMETODevice");

		public override IntPtr ClassHandle { get { return class_ptr; } }

		[Export ("init")]
		public BRAMETODevice () : base (NSObjectFlag.Empty)
		{
			// Subclasses from another assembly get false here. Their messages then go to the
			// superclass, so the native implementation runs instead of dispatching back into their
			// overrides.
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
			if (IsDirectBinding) {
				InitializeHandle (Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("init")), "init");
			} else {
				InitializeHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("init")), "init");
			}
		}

		protected BRAMETODevice (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
		}

		/// <summary>
		/// Wraps a native instance that already exists. No init message is sent.
		/// </summary>
		protected internal BRAMETODevice (IntPtr handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
		}

		// @property (strong, nonatomic) BRAMETOBaseConnectionParams * connectionParams;
		[Export ("connectionParams", ArgumentSemantic.Retain)]
		public virtual BRAMETOBaseConnectionParams ConnectionParams {
			get {
				BRAMETOBaseConnectionParams ret;
				if (IsDirectBinding) {
					// Null when the native property is nil. Otherwise this is the managed wrapper
					// for the returned handle.
					ret = Runtime.GetNSObject<BRAMETOBaseConnectionParams> (Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("connectionParams")));
				} else {
					ret = Runtime.GetNSObject<BRAMETOBaseConnectionParams> (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("connectionParams")));
				}
				return ret;
			}
			set {
				// Null throws ArgumentNullException before any send, so this setter cannot clear
				// the property even though the getter may return null.
				IntPtr native_value = value.GetNonNullHandle ("value");
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("setConnectionParams:"), native_value);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, Selector.GetHandle ("setConnectionParams:"), native_value);
				}
			}
		}

		// @property (assign, nonatomic) BRAMETOConnectionState currentState;
		[Export ("currentState", ArgumentSemantic.Assign)]
		public virtual BRAMETOConnectionState CurrentState {
			get {
				if (IsDirectBinding) {
					// The native value is read as a 32-bit unsigned integer and cast without a
					// range check. A value with no matching BRAMETOConnectionState member is returned
					// unchanged.
					return (BRAMETOConnectionState)Messaging.UInt32_objc_msgSend (this.Handle, Selector.GetHandle ("currentState"));
				} else {
					return (BRAMETOConnectionState)Messaging.UInt32_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("currentState"));
				}
			}
			set {
				if (IsDirectBinding) {
					// The enum is cast to uint without a range check, so a value with no named
					// member is still sent as its number.
					Messaging.void_objc_msgSend_UInt32 (this.Handle, Selector.GetHandle ("setCurrentState:"), (uint) value);
				} else {
					Messaging.void_objc_msgSendSuper_UInt32 (this.SuperHandle, Selector.GetHandle ("setCurrentState:"), (uint) value);
				}
			}
		}

		// @property (strong, nonatomic) NSString * name;
		[Export ("name", ArgumentSemantic.Retain)]
		public virtual string Name {
			get {
				if (IsDirectBinding) {
					// CFString.FromHandle turns a nil native string into null.
					return CFString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("name")));
				} else {
					return CFString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("name")));
				}
			}
			set {
				if (value == null) throw new ArgumentNullException ("value");
				// The temporary native string belongs to this setter and is released once the
				// message has been sent. The strong native property keeps its own reference.
				IntPtr native_value = CFString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("setName:"), native_value);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, Selector.GetHandle ("setName:"), native_value);
				}
				CFString.ReleaseNative (native_value);
			}
		}

		// @property (assign, nonatomic) BRAMETODeviceTypes type;
		[Export ("type", ArgumentSemantic.Assign)]
		public virtual BRAMETODeviceTypes Type {
			get {
				if (IsDirectBinding) {
					// The same unchecked cast applies. A native type value with no BRAMETODeviceTypes
					// member is returned as is.
					return (BRAMETODeviceTypes)Messaging.UInt32_objc_msgSend (this.Handle, Selector.GetHandle ("type"));
				} else {
					return (BRAMETODeviceTypes)Messaging.UInt32_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("type"));
				}
			}
			set {
				if (IsDirectBinding) {
					// The same unchecked uint cast as CurrentState applies.
					Messaging.void_objc_msgSend_UInt32 (this.Handle, Selector.GetHandle ("setType:"), (uint) value);
				} else {
					Messaging.void_objc_msgSendSuper_UInt32 (this.SuperHandle, Selector.GetHandle ("setType:"), (uint) value);
				}
			}
		}
	}
}
