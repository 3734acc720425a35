using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Foundation;
using ObjCRuntime;
using UIKit;
using CoreFoundation;
using CoreGraphics;
using CoreMedia;

#nullable enable

namespace ApiDefinition {
	internal static class Messaging
	{
		internal const string LIBOBJC_DYLIB = "/usr/lib/libobjc.dylib";
		internal static System.Reflection.Assembly this_assembly = typeof (Messaging).Assembly;

		/// <summary>Virtual call to the Obj-C runtime.</summary>
		/// <param name="receiever">The instance to call the method with.</param>
		/// <param name="selector">The native selector (SEL) to call on 'receiver'.</param>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static /* IntPtr */ nint IntPtr_objc_msgSend (/* IntPtr */ nint receiever, /* IntPtr */ nint selector);
		/// <summary>Non-virtual call to the Obj-C runtime.</summary>
		/// <param name="receiever">The instance to call the method with.</param>
		/// <param name="selector">The native selector (SEL) to call on 'receiver'.</param>
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static /* IntPtr */ nint IntPtr_objc_msgSendSuper (/* IntPtr */ nint receiever, /* IntPtr */ nint selector);
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static /* IntPtr */ nint IntPtr_objc_msgSend_IntPtr (/* IntPtr */ nint receiever, /* IntPtr */ nint selector, /* IntPtr */ nint arg1);
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static /* IntPtr */ nint IntPtr_objc_msgSendSuper_IntPtr (/* IntPtr */ nint receiever, /* IntPtr */ nint selector, /* IntPtr */ nint arg1);
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static /* UInt32 */ uint UInt32_objc_msgSend (/* IntPtr */ nint receiver, /* IntPtr */ nint selector);
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static /* UInt32 */ uint UInt32_objc_msgSendSuper (/* IntPtr */ nint receiver, /* IntPtr */ nint selector);
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSend_UInt32 (/* IntPtr */ nint receiver, /* IntPtr */ nint selector, uint arg1);
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSendSuper_UInt32 (/* IntPtr */ nint receiver, /* IntPtr */ nint selector, uint arg1);
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static /* IntPtr */ NativeHandle NativeHandle_objc_msgSend (/* IntPtr */ nint receiver, /* IntPtr */ nint selector);
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static /* IntPtr */ NativeHandle NativeHandle_objc_msgSendSuper (/* IntPtr */ nint receiver, /* IntPtr */ nint selector);
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSend_NativeHandle (/* IntPtr */ nint receiver, /* IntPtr */ nint selector, /* IntPtr */ NativeHandle arg1);
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSendSuper_NativeHandle (/* IntPtr */ nint receiver, /* IntPtr */ nint selector, /* IntPtr */ NativeHandle arg1);
		// 010's generated classes (namespace NativeLibrary, built in the same assembly) send object arguments with these
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSend_IntPtr (/* IntPtr */ nint receiver, /* IntPtr */ nint selector, /* IntPtr */ nint arg1);
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSendSuper_IntPtr (/* IntPtr */ nint receiver, /* IntPtr */ nint selector, /* IntPtr */ nint arg1);
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSend (/* IntPtr */ nint receiver, /* IntPtr */ nint selector);
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSendSuper (/* IntPtr */ nint receiver, /* IntPtr */ nint selector);
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSend_bool (/* IntPtr */ nint receiver, /* IntPtr */ nint selector, /* bool */ byte arg1);
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSendSuper_bool (/* IntPtr */ nint receiver, /* IntPtr */ nint selector, /* bool */ byte arg1);
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static /* Int32 */ int int_objc_msgSend (/* IntPtr */ nint receiver, /* IntPtr */ nint selector);
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static /* Int32 */ int int_objc_msgSendSuper (/* IntPtr */ nint receiver, /* IntPtr */ nint selector);
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSend_int (/* IntPtr */ nint receiver, /* IntPtr */ nint selector, /* Int32 */ int arg1);
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSendSuper_int (/* IntPtr */ nint receiver, /* IntPtr */ nint selector, /* Int32 */ int arg1);
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static /* bool */ byte bool_objc_msgSend (/* IntPtr */ nint receiver, /* IntPtr */ nint selector);
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static /* bool */ byte bool_objc_msgSendSuper (/* IntPtr */ nint receiver, /* IntPtr */ nint selector);
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSend_UInt32_UInt32_NativeHandle (/* IntPtr */ nint receiver, /* IntPtr */ nint selector, uint arg1, uint arg2, /* IntPtr */ NativeHandle arg3);
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSendSuper_UInt32_UInt32_NativeHandle (/* IntPtr */ nint receiver, /* IntPtr */ nint selector, uint arg1, uint arg2, /* IntPtr */ NativeHandle arg3);
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSend_UInt32_int_NativeHandle (/* IntPtr */ nint receiver, /* IntPtr */ nint selector, uint arg1, /* Int32 */ int arg2, /* IntPtr */ NativeHandle arg3);
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSendSuper_UInt32_int_NativeHandle (/* IntPtr */ nint receiver, /* IntPtr */ nint selector, uint arg1, /* Int32 */ int arg2, /* IntPtr */ NativeHandle arg3);
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static /* IntPtr */ NativeHandle NativeHandle_objc_msgSend_NativeHandle (/* IntPtr */ nint receiver, /* IntPtr */ nint selector, /* IntPtr */ NativeHandle arg1);
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static /* IntPtr */ NativeHandle NativeHandle_objc_msgSendSuper_NativeHandle (/* IntPtr */ nint receiver, /* IntPtr */ nint selector, /* IntPtr */ NativeHandle arg1);
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static /* UInt8 */ byte byte_objc_msgSend (/* IntPtr */ nint receiver, /* IntPtr */ nint selector);
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static /* UInt8 */ byte byte_objc_msgSendSuper (/* IntPtr */ nint receiver, /* IntPtr */ nint selector);
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSend_byte (/* IntPtr */ nint receiver, /* IntPtr */ nint selector, /* byte */  byte arg1);
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSendSuper_byte (/* IntPtr */ nint receiver, /* IntPtr */ nint selector, /* byte */  byte arg1);
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static /* double */ double Double_objc_msgSend (/* IntPtr */ nint receiver, /* IntPtr */ nint selector);
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static /* double */ double Double_objc_msgSendSuper (/* IntPtr */ nint receiver, /* IntPtr */ nint selector);
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSend_Double (/* IntPtr */ nint receiver, /* IntPtr */ nint selector, /* double */ double arg1);
		[DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static void void_objc_msgSendSuper_Double (/* IntPtr */ nint receiver, /* IntPtr */ nint selector, /* double */ double arg1);
	}
}
namespace VP3300IOSSDK {
	public enum BatteryStatus : uint {
		Low = 0,
		Normal = 1,
		Full = 2,
		Unknown = 3,
	}

	public enum ResponseCodes2: uint {
		ConnectBluetoothOff = 0,
		ConnectInvalidName = 1,
		ConnectInvalidUuid = 2,
		ConnectTimeoutDoRetry = 3,
		BatteryStatusSuccess = 4,
		BatteryStatusNotConnected = 5,
		BatteryStatusUnknownError = 6,
		BatteryStatusSdkBusy = 7,
		StartTransactionTimeout = 8,
		StartTransactionSdkBusy = 9,
		StartTransactionNotConnected = 10,
		StartTransactionInvalidParameter = 11,
		StartTransactionError = 12,
		StartTransactionUnderlyingException = 13,
		StartTransactionRequestToDeviceTimedout = 14,
		StartTransactionTimeoutDevicePayload = 15,
		StopTransactionNotConnected = 16,
		StopTransactionError = 17,
	}

	public enum BRAMETOCaptureEncodeType : uint {
		Isoaba = 0,
		Aamva = 1,
		Other = 3,
		Raw = 4,
		JisIi = 5,
		JisI = 6,
		ManualEntry = 7,
	}
	public enum BRAMETOCaptureEncryptType : uint {
		Tdes = 0,
		Aes = 1,
		Encryption = 99,
	}

	public enum BRAMETOCardType: uint {
		BRAMETOCardType_CONTACT = 0,
		BRAMETOCardType_CONTACTLESS = 1,
	}

	public enum BRAMETOConnectionState: uint {
		Disconnected = 0,
		Connecting = 1,
		ConnectionFailed = 2,
		Connected = 3,
	}

	public enum BRAMETOConnectionState2 : uint {
		Connecting = 0,
		Connected = 1,
		Disconnected = 2,
	}

	public enum BRAMETODeviceTypes : uint {
		Audio = 0,
		Bluetooth = 1,
	}

	public enum BRAMETOEmvResultCodesV2: uint {
		NoResponse = 60963,
		ApprovedOffline = 0,
		DeclinedOffline = 1,
		Approved = 2,
		Declined = 3,
		GoOnline = 4,
		CallYourBank = 5,
		NotAccepted = 6,
		FallbackToMsr = 7,
		Timeout = 8,
		GoOnlineCtls = 9,
		ChipError = 10,
		AuthenticateTransaction = 16,
		SwipeNonIcc = 17,
		CtlsTwoCards = 122,
		CtlsTerminateTryAnother = 125,
		CtlsTerminate = 126,
		UnableToReachHost = 255,
		FileArgInvalid = 4097,
		FileOpenFailed = 4098,
		FileOperationFailed = 4099,
		MemoryNotEnough = 8193,
		SmartcardOk = 12289,
		SmartcardFail = 12290,
		SmartcardInitFailed = 12291,
		FallbackSituation = 12292,
		SmartcardAbsent = 12293,
		SmartcardTimeout = 12294,
		MsrCardError = 12295,
		ParsingTagsFailed = 20481,
		CardDataElementDuplicate = 20482,
		DataFormatIncorrect = 20483,
		AppNoTerm = 20484,
		AppNoMatching = 20485,
		MandatoryObjectMissing = 20486,
		AppSelectionRetry = 20487,
		AmountErrorGet = 20488,
		CardRejected = 20489,
		AipNotReceived = 20496,
		AflNotReceived = 20497,
		AflLenOutOfRange = 20498,
		SfiOutOfRange = 20499,
		AflIncorrect = 20500,
		ExpDateIncorrect = 20501,
		EffDateIncorrect = 20502,
		IssCodTblOutOfRange = 20503,
		CryptogramTypeIncorrect = 20504,
		PseByCardNotSupported = 20505,
		UserLanguageSelected = 20512,
		ServiceNotAllowed = 20513,
		NoTagFound = 20514,
		CardBlocked = 20515,
		LenIncorrect = 20516,
		CardComError = 20517,
		TscNotIncreased = 20518,
		HashIncorrect = 20519,
		ArcNotPresenced = 20520,
		ArcInvalid = 20521,
		CommNoOnline = 20528,
		TranTypeIncorrect = 20529,
		AppNoSupport = 20530,
		AppNotSelect = 20531,
		LangNotSelect = 20532,
		TermDataNotPresenced = 20533,
		CvmTypeUnknown = 24577,
		CvmAipNotSupported = 24578,
		CvmTag8eMissing = 24579,
		CvmTag8eFormatError = 24580,
		CvmCodeIsNotSupported = 24581,
		CvmCondCodeIsNotSupported = 24582,
		CvmNoMore = 24583,
		PinBypassedBefore = 24584,
	}

	public enum BRAMETOErrorCodes: uint {
		None = 0,
		Unknown = 1,
		BadState = 2,
		CommandError = 3,
		SerialError = 4,
		FirmwareError = 5,
		EmvCapkError = 6,
		EmvTerminalDataError = 7,
		EmvAppDataError = 8,
		CtlsCapkError = 9,
		CtlsTerminalDataError = 10,
		CtlsAppDataError = 11,
		TransactionStartError = 12,
	}

	public enum BRAMETOMsrResult: uint {
		CardData = 0,
		CancelKey = 1,
		BackspaceKey = 2,
		EnterKey = 3,
		Unknown = 4,
		Timeout = 5,
	}

	public enum BRAMETOPowerStatus: uint {
		N = 0,
		Ff = 1,
	}

	public enum BRAMETOResult: uint {
		Success = 0,
		Error = 1,
	}

	public enum BRAMETOTransactionTypes: uint {
		Sale = 0,
		Auth = 1,
		Completion = 2,
		Refund = 9,
		Void = 11,
	}
#if VP3300_GENERATED_CLASSES // their definitions are in VP3300IOSSDK.2.cs: one of the two per compile
	[Register ("BRAMETOAudioConnectionParams", true)]
	public partial class BRAMETOAudioConnectionParams : BRAMETOBaseConnectionParams {

		[MethodImpl (MethodImplOptions.NoInlining)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("init")]
		public BRAMETOAudioConnectionParams () : base (NSObjectFlag.Empty)
		{
			if (IsDirectBinding) {
				InitializeHandle (global::ApiDefinition.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("init")), "init");
			} else {
				InitializeHandle (global::ApiDefinition.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("init")), "init");
			}
		}
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected BRAMETOAudioConnectionParams (NSObjectFlag t) : base (t)
		{
		}
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected internal BRAMETOAudioConnectionParams (NativeHandle handle) : base (handle)
		{
		}
	}
	[Register ("BRAMETOBaseCommand", true)]
	public partial class BRAMETOBaseCommand : NSObject {
		
		[MethodImpl (MethodImplOptions.NoInlining)]
		[Export ("execute")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void Execute ()
		{
			global::ApiDefinition.Messaging.void_objc_msgSend (Handle, Selector.GetHandle ("execute"));
		}
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual BRAMETOErrorCodes ErrorCode {
			[MethodImpl (MethodImplOptions.NoInlining)]
			[Export ("setErrorCode:", ArgumentSemantic.Assign)]
			set {
				global::ApiDefinition.Messaging.void_objc_msgSend_UInt32 (Handle, Selector.GetHandle ("setErrorCode:"), (uint) value);
			}
		}
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual string? ErrorMessage {
			[MethodImpl (MethodImplOptions.NoInlining)]
			[Export ("setErrorMessage:", ArgumentSemantic.Strong)]
			set {
				IntPtr arg1 = value is null ? IntPtr.Zero : NSString.CreateNative (value);
				global::ApiDefinition.Messaging.void_objc_msgSend_NativeHandle (Handle, Selector.GetHandle ("setErrorMessage:"), arg1);
				if (value is not null)
					NSString.ReleaseNative (arg1);
			}
		}
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual BRAMETOResult Result {
			[MethodImpl (MethodImplOptions.NoInlining)]
			[Export ("setResult:", ArgumentSemantic.Assign)]
			set {
				global::ApiDefinition.Messaging.void_objc_msgSend_UInt32 (Handle, Selector.GetHandle ("setResult:"), (uint) value);
			}
		}
	}
	[Register ("BRAMETOBaseConnection", true)]
	public partial class BRAMETOBaseConnection : NSObject {
		
		[MethodImpl (MethodImplOptions.NoInlining)]
		[Export ("deviceConnected")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void DeviceConnected ()
		{
			global::ApiDefinition.Messaging.void_objc_msgSend (Handle, Selector.GetHandle ("deviceConnected"));
		}
		[MethodImpl (MethodImplOptions.NoInlining)]
		[Export ("deviceDisconnected")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void DeviceDisconnected ()
		{
			global::ApiDefinition.Messaging.void_objc_msgSend (Handle, Selector.GetHandle ("deviceDisconnected"));
		}
		[MethodImpl (MethodImplOptions.NoInlining)]
		[Export ("disconnect")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void Disconnect ()
		{
			global::ApiDefinition.Messaging.void_objc_msgSend (Handle, Selector.GetHandle ("disconnect"));
		}
		[MethodImpl (MethodImplOptions.NoInlining)]
		[Export ("discoverAndConnect:")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void DiscoverAndConnect (BRAMETOBaseConnectionParams @params)
		{
			if (@params is null)
				throw new ArgumentNullException (nameof (@params));
			global::ApiDefinition.Messaging.void_objc_msgSend_NativeHandle (Handle, Selector.GetHandle ("discoverAndConnect:"), @params.Handle);
		}
		[MethodImpl (MethodImplOptions.NoInlining)]
		[Export ("plugStatusChange:")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void PlugStatusChange (bool deviceInserted)
		{
			global::ApiDefinition.Messaging.void_objc_msgSend_bool (Handle, Selector.GetHandle ("plugStatusChange:"), deviceInserted ? (byte) 1 : (byte) 0);
		}
		[MethodImpl (MethodImplOptions.NoInlining)]
		[Export ("stopDiscovering")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void StopDiscovering ()
		{
			global::ApiDefinition.Messaging.void_objc_msgSend (Handle, Selector.GetHandle ("stopDiscovering"));
		}
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public BRAMETOConnectionCallback Delegate {
			[MethodImpl (MethodImplOptions.NoInlining)]
			set {
				NSObject? nsObject = value as NSObject;
				this.WeakDelegate = nsObject;
			}
		}
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual NSObject? WeakDelegate {
			[MethodImpl (MethodImplOptions.NoInlining)]
			[Export ("setDelegate:", ArgumentSemantic.Weak)]
			set {
				global::ApiDefinition.Messaging.void_objc_msgSend_NativeHandle (Handle, Selector.GetHandle ("setDelegate:"), value.GetHandle ());
			}
		}
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		protected override void Dispose (bool disposing)
		{
			base.Dispose (disposing);
		}
	}
	[Register ("BRAMETOBaseConnectionParams", true)]
	public partial class BRAMETOBaseConnectionParams : NSObject {

		public BRAMETOBaseConnectionParams ()
		{
		}
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected BRAMETOBaseConnectionParams (NSObjectFlag t) : base (t)
		{
		}
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected internal BRAMETOBaseConnectionParams (NativeHandle handle) : base (handle)
		{
		}
		[MethodImpl (MethodImplOptions.NoInlining)]
		[Export ("createConnection")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void CreateConnection ()
		{
			global::ApiDefinition.Messaging.void_objc_msgSend (Handle, Selector.GetHandle ("createConnection"));
		}
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual BRAMETOBaseConnection? Connection {
			[MethodImpl (MethodImplOptions.NoInlining)]
			[Export ("setConnection:", ArgumentSemantic.Strong)]
			set {
				global::ApiDefinition.Messaging.void_objc_msgSend_NativeHandle (Handle, Selector.GetHandle ("setConnection:"), value.GetHandle ());
			}
		}
	}
	[Register ("BRAMETOBatteryStatusCommand", true)]
	public partial class BRAMETOBatteryStatusCommand : NSObject {
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual int BatteryLevel {
			[MethodImpl (MethodImplOptions.NoInlining)]
			[Export ("setBatteryLevel:")]
			set {
				global::ApiDefinition.Messaging.void_objc_msgSend_int (Handle, Selector.GetHandle ("setBatteryLevel:"), value);
			}
		}
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual ResponseCodes2 ResponseCode {
			[MethodImpl (MethodImplOptions.NoInlining)]
			[Export ("setResponseCode:", ArgumentSemantic.Assign)]
			set {
				global::ApiDefinition.Messaging.void_objc_msgSend_UInt32 (Handle, Selector.GetHandle ("setResponseCode:"), (uint) value);
			}
		}
	}
	[Register ("BRAMETOBleDevice", true)]
	public partial class BRAMETOBleDevice : NSObject {
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual string? FrienlyName {
			[MethodImpl (MethodImplOptions.NoInlining)]
			[Export ("setFrienlyName:", ArgumentSemantic.Strong)]
			set {
				IntPtr arg1 = value is null ? IntPtr.Zero : NSString.CreateNative (value);
				global::ApiDefinition.Messaging.void_objc_msgSend_NativeHandle (Handle, Selector.GetHandle ("setFrienlyName:"), arg1);
				if (value is not null)
					NSString.ReleaseNative (arg1);
			}
		}
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual NSNumber? RSSI {
			[MethodImpl (MethodImplOptions.NoInlining)]
			[Export ("setRSSI:", ArgumentSemantic.Strong)]
			set {
				global::ApiDefinition.Messaging.void_objc_msgSend_NativeHandle (Handle, Selector.GetHandle ("setRSSI:"), value.GetHandle ());
			}
		}
	}
	[Register ("BRAMETOBleMgr", true)]
	public partial class BRAMETOBleMgr : NSObject {

		[MethodImpl (MethodImplOptions.NoInlining)]
		[Export ("stopDiscovering")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void StopDiscovering ()
		{
			global::ApiDefinition.Messaging.void_objc_msgSend (Handle, Selector.GetHandle ("stopDiscovering"));
		}
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public NSObject? Delegate {
			[MethodImpl (MethodImplOptions.NoInlining)]
			set {
				NSObject? nsObject = value is null ? null : value;
				this.WeakDelegate = nsObject;
			}
		}
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual NSObject? WeakDelegate {
			[MethodImpl (MethodImplOptions.NoInlining)]
			[Export ("setDelegate:", ArgumentSemantic.Strong)]
			set {
				global::ApiDefinition.Messaging.void_objc_msgSend_NativeHandle (Handle, Selector.GetHandle ("setDelegate:"), value.GetHandle ());
			}
		}
	}
#endif
}
