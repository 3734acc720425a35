/*
 * Wraps the native reader classes by sending selectors to their handles. A caller builds
 * BRAMETOSettings (timeouts, auto-connect, delegate) and passes it to the shared
 * TBDIDTDeviceController's Setup. For a sale it fills BRAMETOStartTransactionParams for
 * StartTransaction. The native side reports back through the selectors a TBDIDTDeviceCallback
 * subclass overrides. Connection parameters, such as BRAMETOAudioConnectionParams, go to
 * DiscoverAndConnect.
 */
using System;

using Foundation;
using ObjCRuntime;
using CoreFoundation;
using ApiDefinition;

// The generated classes of the 010 definitions that IdTechCardReaderService (005) creates, calls statically or subclasses
// (TBDIDTDeviceController.cs, ObjCApi.cs's BRAMETOSettings/BRAMETOShare/BRAMETOStartTransactionParams, ApiDefinition.cs's
// TBDIDTDeviceCallback; those definitions are left out under #if NATIVELIBRARY_DEFINITIONS_OF_GENERATED_CLASSES: one of the
// two per compile), and BRAMETOAudioConnectionParams, which no 010 file defines. Only the members the callers use; each
// sends its selector to the native object, as a binding does.
namespace NativeLibrary {
	/// <summary>
	/// The true argument marks this as a wrapper of an existing native class rather than a class
	/// the runtime must create.
	/// </summary>
	[Register ("BRAMETOSettings", true)]
	public class BRAMETOSettings : NSObject {
		/// <summary>
		/// The native class is looked up by name once per type; ClassHandle hands it to the runtime
		/// so the allocation is of BRAMETOSettings.
		/// </summary>
		static readonly IntPtr class_ptr = Class.GetHandle ("BRAMETOSettings");

		public override IntPtr ClassHandle { get { return class_ptr; } }

		[Export ("init")]
		public BRAMETOSettings () : base (NSObjectFlag.Empty)
		{
			// The base call with NSObjectFlag.Empty skips the default init, so init is sent here.
			// Its returned pointer becomes the handle, since Objective-C init may return a
			// different object than the one allocated.
			InitializeHandle (Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("init")), "init");
		}

		[Export ("autoConnect")]
		public virtual bool AutoConnect {
			// Setter only. An Objective-C BOOL travels as a byte, 1 for true and 0 for false.
			set { Messaging.void_objc_msgSend_bool (this.Handle, Selector.GetHandle ("setAutoConnect:"), value ? (byte) 1 : (byte) 0); }
		}

		[Export ("timeout")]
		public virtual int Timeout {
			// Setter only; the value goes unchanged as a native int, and TransTimeout below does
			// the same.
			set { Messaging.void_objc_msgSend_int (this.Handle, Selector.GetHandle ("setTimeout:"), value); }
		}

		[Export ("transTimeout")]
		public virtual int TransTimeout {
			set { Messaging.void_objc_msgSend_int (this.Handle, Selector.GetHandle ("setTransTimeout:"), value); }
		}

		// [Wrap ("WeakDelegate")]: the delegate is the callback object itself
		public TBDIDTDeviceCallback Delegate {
			// The setup: and startTransaction: arguments go through GetNonNullHandle. The delegate
			// goes through GetHandle instead, so a null value reaches native code as nil rather
			// than throwing.
			set { Messaging.void_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("setDelegate:"), value.GetHandle ()); }
		}
	}

	[Register ("BRAMETOShare", true)]
	public class BRAMETOShare : NSObject {
		static readonly IntPtr class_ptr = Class.GetHandle ("BRAMETOShare");

		public override IntPtr ClassHandle { get { return class_ptr; } }

		[Export ("settings", ArgumentSemantic.Assign)]
		public virtual BRAMETOSettings Settings {
			// Runtime.GetNSObject returns the managed wrapper already bound to the returned
			// pointer or makes one, and null when native returns nil.
			get { return Runtime.GetNSObject<BRAMETOSettings> (Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("settings"))); }
		}

		[Export ("isPlugged")]
		public virtual bool IsPlugged {
			// The BOOL comes back as a byte; any nonzero value counts as plugged.
			get { return Messaging.bool_objc_msgSend (this.Handle, Selector.GetHandle ("isPlugged")) != 0; }
		}

		[Export ("shareController")]
		public static BRAMETOShare ShareController {
			// shareController is a class method, so the message goes to class_ptr, not to an
			// instance handle.
			get { return Runtime.GetNSObject<BRAMETOShare> (Messaging.IntPtr_objc_msgSend (class_ptr, Selector.GetHandle ("shareController"))); }
		}
	}

	[Register ("BRAMETOStartTransactionParams", true)]
	public class BRAMETOStartTransactionParams : NSObject {
		static readonly IntPtr class_ptr = Class.GetHandle ("BRAMETOStartTransactionParams");

		public override IntPtr ClassHandle { get { return class_ptr; } }

		[Export ("init")]
		public BRAMETOStartTransactionParams () : base (NSObjectFlag.Empty)
		{
			InitializeHandle (Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("init")), "init");
		}

		[Export ("tagsInHex", ArgumentSemantic.Retain)]
		public virtual string TagsInHex {
			set {
				// A null value throws before any native string is made.
				if (value == null) throw new ArgumentNullException ("value");
				// CreateNative makes a native string this code owns. It is released right after
				// the send; the property's Retain semantics let the native side keep its own
				// reference.
				IntPtr native_value = CFString.CreateNative (value);
				Messaging.void_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("setTagsInHex:"), native_value);
				CFString.ReleaseNative (native_value);
			}
		}

		[Export ("fallback")]
		public virtual bool Fallback {
			set { Messaging.void_objc_msgSend_bool (this.Handle, Selector.GetHandle ("setFallback:"), value ? (byte) 1 : (byte) 0); }
		}

		[Export ("transType", ArgumentSemantic.Assign)]
		public virtual BRAMETOTransactionTypes TransType {
			// The enum goes as its numeric value, as a 32-bit unsigned integer.
			set { Messaging.void_objc_msgSend_UInt32 (this.Handle, Selector.GetHandle ("setTransType:"), (uint) value); }
		}

		[Export ("amount")]
		public virtual double Amount {
			// The amount is sent as a native double.
			set { Messaging.void_objc_msgSend_Double (this.Handle, Selector.GetHandle ("setAmount:"), value); }
		}
	}

	// @interface TBDIDTDeviceController : NSObject <BRAMETOConnectionCallback>
	[Register ("TBDIDTDeviceController", true)]
	public class TBDIDTDeviceController : NSObject {
		static readonly IntPtr class_ptr = Class.GetHandle ("TBDIDTDeviceController");

		public override IntPtr ClassHandle { get { return class_ptr; } }

		[Export ("shareController")]
		public static TBDIDTDeviceController ShareController {
			get { return Runtime.GetNSObject<TBDIDTDeviceController> (Messaging.IntPtr_objc_msgSend (class_ptr, Selector.GetHandle ("shareController"))); }
		}

		[Export ("setup:")]
		public virtual void Setup (BRAMETOSettings settings)
		{
			// GetNonNullHandle throws, naming "settings", when the argument is null, so nothing is
			// sent.
			Messaging.void_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("setup:"), settings.GetNonNullHandle ("settings"));
		}

		[Export ("getSettings")]
		public virtual BRAMETOSettings Settings {
			// The getSettings selector is exposed as the Settings getter.
			get { return Runtime.GetNSObject<BRAMETOSettings> (Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("getSettings"))); }
		}

		[Export ("startTransaction:")]
		public virtual void StartTransaction (BRAMETOStartTransactionParams @params)
		{
			// params is a C# keyword, hence @params; a null argument throws as in Setup.
			Messaging.void_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("startTransaction:"), @params.GetNonNullHandle ("params"));
		}

		[Export ("stopTransaction")]
		public virtual void StopTransaction ()
		{
			Messaging.void_objc_msgSend (this.Handle, Selector.GetHandle ("stopTransaction"));
		}

		[Export ("discoverAndConnect:")]
		public virtual void DiscoverAndConnect (BRAMETOBaseConnectionParams paramConnection)
		{
			// Takes the base parameters class, so any subclass, such as
			// BRAMETOAudioConnectionParams, can be passed.
			Messaging.void_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("discoverAndConnect:"), paramConnection.GetNonNullHandle ("paramConnection"));
		}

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

		[Export ("frameworkVersion")]
		public virtual string FrameworkVersion {
			// CFString.FromHandle turns the returned native string into a managed one.
			get { return CFString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("frameworkVersion"))); }
		}

		[Export ("loadConfigWithXml:")]
		public virtual void LoadConfigWithXml (string xmlData)
		{
			// Same null check, native string and release as TagsInHex.
			if (xmlData == null) throw new ArgumentNullException ("xmlData");
			IntPtr nsxmlData = CFString.CreateNative (xmlData);
			Messaging.void_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("loadConfigWithXml:"), nsxmlData);
			CFString.ReleaseNative (nsxmlData);
		}
	}

	// @protocol TBDIDTDeviceCallback <NSObject>: the model class a delegate subclasses, overriding the callbacks
	[Model]
	[Register ("TBDIDTDeviceCallback", false)]
	public abstract class TBDIDTDeviceCallback : NSObject, ITBDIDTDeviceCallback {
		[Export ("init")]
		protected TBDIDTDeviceCallback () : base (NSObjectFlag.Empty)
		{
			// A managed subclass of this model gets its own registered native class.
			// IsDirectBinding is therefore false, and init is sent through objc_msgSendSuper to
			// the native superclass.
			IsDirectBinding = false;
			InitializeHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("init")), "init");
		}

		/// <summary>
		/// Each trailing colon in the selector is one argument, three here. The abstract callbacks
		/// must be overridden by a subclass; the optional didTransactionStart has an empty body, so
		/// a subclass may leave it.
		/// </summary>
		[Export ("BRAMETODevice_didConfigLoaded:::")]
		public abstract void BRAMETODevice_didConfigLoaded (BRAMETOResult result, BRAMETOErrorCodes errorCode, string errorMsg);

		[Export ("BRAMETODevice_didConnectionResponse:")]
		public abstract void BRAMETODevice_didConnectionResponse (BRAMETOConnectionState state);

		[Export ("BRAMETODevice_didExecuteCommandAsyncResponse:")]
		public abstract void BRAMETODevice_didExecuteCommandAsyncResponse (BRAMETOBaseCommand command);

		[Export ("BRAMETODevice_didInformationResponse:")]
		public abstract void BRAMETODevice_didInformationResponse (BRAMETODeviceInformation info);

		[Export ("BRAMETODevice_didPlugStatusChange:")]
		public abstract void BRAMETODevice_didPlugStatusChange (bool deviceInserted);

		[Export ("BRAMETOTransaction_didEmvCardRead:")]
		public abstract void BRAMETOTransaction_didEmvCardRead (BRAMETOEmvData data);

		[Export ("BRAMETOTransaction_didMsrCardRead:")]
		public abstract void BRAMETOTransaction_didMsrCardRead (BRAMETOMsrData data);

		// @optional
		[Export ("BRAMETOTransaction_didTransactionStart:::")]
		public virtual void BRAMETOTransaction_didTransactionStart (BRAMETOResult result, int errorCode, string errorMsg)
		{
		}
	}

	/// <summary>
	/// Derives from BRAMETOBaseConnectionParams so it can be passed to DiscoverAndConnect; it sets
	/// up its handle as BRAMETOSettings does.
	/// </summary>
	[Register ("BRAMETOAudioConnectionParams", true)]
	public class BRAMETOAudioConnectionParams : BRAMETOBaseConnectionParams {
		static readonly IntPtr class_ptr = Class.GetHandle ("BRAMETOAudioConnectionParams");

		public override IntPtr ClassHandle { get { return class_ptr; } }

		[Export ("init")]
		public BRAMETOAudioConnectionParams () : base (NSObjectFlag.Empty)
		{
			InitializeHandle (Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("init")), "init");
		}
	}
}
