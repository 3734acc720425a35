using System;
using System.Runtime.CompilerServices;

using Foundation;
using ObjCRuntime;
using UIKit;

namespace VP3300IOSSDK {
	// @interface BRAMETOAudioConnectionParams : BRAMETOBaseConnectionParams
	[BaseType (typeof(BRAMETOBaseConnectionParams))]
	interface BRAMETOAudioConnectionParams {
	}

	// @interface BRAMETOBaseCommand : NSObject
	[BaseType (typeof(NSObject))]
	[DisableDefaultCtor]
	interface BRAMETOBaseCommand {
		// -(void)execute;
		[Export ("execute")]
		void Execute ();

		// -(void)setResult:(BRAMETOResult)result;
		[Export ("setResult:", ArgumentSemantic.Assign)]
		BRAMETOResult Result { set; }

		// -(void)setErrorCode:(BRAMETOErrorCodes)errorCode;
		[Export ("setErrorCode:", ArgumentSemantic.Assign)]
		BRAMETOErrorCodes ErrorCode { set; }

		// -(void)setErrorMessage:(NSString * _Nonnull)errorMessage;
		[Export ("setErrorMessage:", ArgumentSemantic.Copy)]
		string ErrorMessage { set; }
	}

	// @interface BRAMETOBaseConnection : NSObject
	[BaseType (typeof(NSObject))]
	[DisableDefaultCtor]
	interface BRAMETOBaseConnection {
		// @property (nonatomic, weak) id<BRAMETOConnectionCallback> _Nullable delegate;
		[Export ("setDelegate:", ArgumentSemantic.Weak), NullAllowed]
		NSObject WeakDelegate { set; }

		/// <summary>
		/// Typed view over WeakDelegate, so assigning either one sets the same native delegate. The
		/// native side holds it weakly, so the managed caller must keep its own reference to the
		/// callback object or it can be collected and callbacks stop arriving. Null is allowed and
		/// clears the delegate.
		/// </summary>
		[Wrap ("WeakDelegate")]
		[NullAllowed]
		BRAMETOConnectionCallback Delegate { set; }

		// -(void)deviceConnected;
		[Export ("deviceConnected")]
		void DeviceConnected ();

		// -(void)deviceDisconnected;
		[Export ("deviceDisconnected")]
		void DeviceDisconnected ();

		// -(void)disconnect;
		[Export ("disconnect")]
		void Disconnect ();

		// -(void)discoverAndConnect:(BRAMETOBaseConnectionParams * _Nonnull)params;
		[Export ("discoverAndConnect:")]
		void DiscoverAndConnect (BRAMETOBaseConnectionParams @params);

		// -(void)plugStatusChange:(BOOL)deviceInserted;
		[Export ("plugStatusChange:")]
		void PlugStatusChange (bool deviceInserted);

		// -(void)stopDiscovering;
		[Export ("stopDiscovering")]
		void StopDiscovering ();
	}

	// @interface BRAMETOBaseConnectionParams : NSObject
	[BaseType (typeof(NSObject))]
	[DisableDefaultCtor]
	interface BRAMETOBaseConnectionParams {
		// @property (copy, nonatomic, setter = setConnection:) BRAMETOBaseConnection * _Nonnull connection;
		[Export ("setConnection:", ArgumentSemantic.Copy)]
		BRAMETOBaseConnection Connection { set; }

		// -(void)createConnection;
		[Export ("createConnection")]
		void CreateConnection ();
	}

	// @interface BRAMETOBatteryStatusCommand : NSObject
	[BaseType (typeof(NSObject))]
	[DisableDefaultCtor]
	public interface BRAMETOBatteryStatusCommand {
		// -(void)setResponseCode:(ResponseCodes2)responseCode;
		[Export ("setResponseCode:", ArgumentSemantic.Assign)]
		ResponseCodes2 ResponseCode { set; }
		
		// -(void)setBatteryLevel:(int)batteryLevel;
		[Export ("setBatteryLevel:")]
		int BatteryLevel { set; }
	}

	// @interface BRAMETOBleDevice : NSObject
	[BaseType (typeof(NSObject))]
	[DisableDefaultCtor]
	interface BRAMETOBleDevice {
		// @property (copy, nonatomic, setter = setFrienlyName:) NSString * _Nonnull frienlyName;
		[Export ("setFrienlyName:", ArgumentSemantic.Copy)]
		string FrienlyName { set; }

		// @property (copy, nonatomic, setter = setRSSI:) NSNumber * _Nonnull rSSI;
		[Export ("setRSSI:", ArgumentSemantic.Copy)]
		NSNumber RSSI { set; }
	}

	// @interface BRAMETOBleMgr : NSObject
	[BaseType (typeof(NSObject))]
	[DisableDefaultCtor]
	interface BRAMETOBleMgr {
		/// <summary>
		/// Declared as NSObject rather than a protocol type, so any object is accepted and nothing
		/// is checked at compile time. Both Delegate and WeakDelegate send the same setDelegate:
		/// message. Because that native property is declared copy rather than weak, the object
		/// passed in must be copyable on the native side.
		/// </summary>
		[Wrap ("WeakDelegate")]
		[NullAllowed]
		NSObject Delegate { set; }

		// @property (copy, nonatomic) id _Nullable delegate;
		[Export ("setDelegate:", ArgumentSemantic.Copy), NullAllowed]
		NSObject WeakDelegate { set; }

		// -(void)stopDiscovering;
		[Export ("stopDiscovering")]
		void StopDiscovering ();
	}

	// @interface BRAMETOBluetoothConnection : BRAMETOBaseConnection
	[BaseType (typeof(BRAMETOBaseConnection))]
	interface BRAMETOBluetoothConnection {
		// @property (copy, nonatomic, setter = setCurrentDevice:) BRAMETODevice * _Nonnull currentDevice;
		[Export ("setCurrentDevice:", ArgumentSemantic.Copy)]
		BRAMETODevice CurrentDevice { set; }
	}

	// @interface BRAMETOBluetoothConnectionParams : BRAMETOBaseConnectionParams
	[BaseType (typeof(BRAMETOBaseConnectionParams))]
	interface BRAMETOBluetoothConnectionParams {
		// @property (copy, nonatomic, setter = setPrefix:) NSString * _Nonnull prefix;
		[Export ("setPrefix:", ArgumentSemantic.Copy)]
		string Prefix { set; }

		// @property (copy, nonatomic, setter = setUUID:) NSString * _Nonnull uUID;
		[Export ("setUUID:", ArgumentSemantic.Copy)]
		string UUID { set; }

		// @property (copy, nonatomic, setter = setSerialNumber:) NSString * _Nonnull serialNumber;
		[Export ("setSerialNumber:", ArgumentSemantic.Copy)]
		string SerialNumber { set; }
	}

	// @interface BRAMETOConfigData : NSObject
	[BaseType (typeof(NSObject))]
	[DisableDefaultCtor]
	interface BRAMETOConfigData {
		// @property (copy, nonatomic, setter = setEmvTerminalData:) NSString * _Nonnull emvTerminalData;
		[Export ("setEmvTerminalData:", ArgumentSemantic.Copy)]
		string EmvTerminalData { set; }

		// @property (copy, nonatomic, setter = setEmvAppData:) NSMutableDictionary * _Nonnull emvAppData;
		[Export ("setEmvAppData:", ArgumentSemantic.Copy)]
		NSMutableDictionary EmvAppData { set; }

		// @property (copy, nonatomic, setter = setEmvCapks:) NSMutableArray * _Nonnull emvCapks;
		[Export ("setEmvCapks:", ArgumentSemantic.Copy)]
		NSMutableArray EmvCapks { set; }

		// @property (copy, nonatomic, setter = setCtlsTerminalData:) NSString * _Nonnull ctlsTerminalData;
		[Export ("setCtlsTerminalData:", ArgumentSemantic.Copy)]
		string CtlsTerminalData { set; }

		// @property (copy, nonatomic, setter = setCtlsAppData:) NSString * _Nonnull ctlsAppData;
		[Export ("setCtlsAppData:", ArgumentSemantic.Copy)]
		string CtlsAppData { set; }

		// @property (copy, nonatomic, setter = setCtlsCapks:) NSMutableArray * _Nonnull ctlsCapks;
		[Export ("setCtlsCapks:", ArgumentSemantic.Copy)]
		NSMutableArray CtlsCapks { set; }
	}

	/// <summary>
	/// Empty interface that the binding generator pairs with the protocol below. It lets a managed
	/// class adopt BRAMETOConnectionCallback as an interface instead of subclassing the model. All
	/// three members are marked Abstract, so an implementing class must provide each of them.
	/// </summary>
	interface ITBDConnectionCallback {}
	// @protocol BRAMETOConnectionCallback
	[Protocol (Name = "BRAMETOConnectionCallback"), Model (AutoGeneratedName = true)]
	[BaseType (typeof(NSObject))]
	interface BRAMETOConnectionCallback {
		// @required -(void)BRAMETOConnectionCallback_didScanningStart;
		[Abstract]
		[Export ("BRAMETOConnectionCallback_didScanningStart")]
		void BRAMETOConnectionCallback_didScanningStart ();

		// @required -(void)BRAMETOConnectionCallback_didScanningEnd;
		[Abstract]
		[Export ("BRAMETOConnectionCallback_didScanningEnd")]
		void BRAMETOConnectionCallback_didScanningEnd ();

		// @required -(void)BRAMETOConnectionCallback_didConnectionResult:(BRAMETODevice * _Nonnull)device;
		[Abstract]
		[Export ("BRAMETOConnectionCallback_didConnectionResult:")]
		void BRAMETOConnectionCallback_didConnectionResult (BRAMETODevice device);
	}

	// @interface BRAMETODevice : NSObject
	[BaseType (typeof(NSObject))]
	[DisableDefaultCtor]
	interface BRAMETODevice {
		// @property (copy, nonatomic, setter = setConnectionParams:) BRAMETOBaseConnectionParams * _Nonnull connectionParams;
		[Export ("setConnectionParams:", ArgumentSemantic.Copy)]
		BRAMETOBaseConnectionParams ConnectionParams { set; }

		// @property (copy, nonatomic, setter = setName:) NSString * _Nonnull name;
		[Export ("setName:", ArgumentSemantic.Copy)]
		string Name { set; }

		// @property (nonatomic, setter = setCurrentState:) BRAMETOConnectionState currentState;
		[Export ("setCurrentState:", ArgumentSemantic.Assign)]
		BRAMETOConnectionState CurrentState { set; }

		// @property (nonatomic, setter = setType:) BRAMETODeviceTypes type;
		[Export ("setType:", ArgumentSemantic.Assign)]
		BRAMETODeviceTypes Type { set; }
	}

	// @interface BRAMETODeviceInformation : NSObject
	[BaseType (typeof(NSObject))]
	[DisableDefaultCtor]
	interface BRAMETODeviceInformation {
		// @property (nonatomic, setter = setResult:) BRAMETOResult result;
		[Export ("setResult:", ArgumentSemantic.Assign)]
		BRAMETOResult Result { set; }

		// @property (nonatomic, setter = setErrorCode:) BRAMETOErrorCodes errorCode;
		[Export ("setErrorCode:", ArgumentSemantic.Assign)]
		BRAMETOErrorCodes ErrorCode { set; }

		// @property (copy, nonatomic, setter = setErrorMessage:) NSString * _Nonnull errorMessage;
		[Export ("setErrorMessage:", ArgumentSemantic.Copy)]
		string ErrorMessage { set; }

		// @property (copy, nonatomic, setter = setSerialNumber:) NSString * _Nonnull serialNumber;
		[Export ("setSerialNumber:", ArgumentSemantic.Copy)]
		string SerialNumber { set; }

		// @property (copy, nonatomic, setter = setFirmwareVersion:) NSString * _Nonnull firmwareVersion;
		[Export ("setFirmwareVersion:", ArgumentSemantic.Copy)]
		string FirmwareVersion { set; }
	}

	// @interface BRAMETOEmvData : NSObject
	[BaseType (typeof(NSObject))]
	[DisableDefaultCtor]
	public interface BRAMETOEmvData {
		// -(void)setResult:(BRAMETOResult)result;
		[Export ("setResult:", ArgumentSemantic.Assign)]
		BRAMETOResult Result { set; }

		// -(void)setErrorCode:(int)errorCode;
		[Export ("setErrorCode:")]
		int ErrorCode { set; }

		// -(void)setResultCode:(BRAMETOEmvResultCodesV2)resultCode;
		[Export ("setResultCode:", ArgumentSemantic.Assign)]
		BRAMETOEmvResultCodesV2 ResultCode { set; }

		// -(void)setCardType:(BRAMETOCardType)cardType;
		[Export ("setCardType:", ArgumentSemantic.Assign)]
		BRAMETOCardType CardType { set; }

		// -(void)setEncryptionMode:(BRAMETOCaptureEncryptType)encryptionMode;
		[Export ("setEncryptionMode:", ArgumentSemantic.Assign)]
		BRAMETOCaptureEncryptType EncryptionMode { set; }

		// @property (copy, nonatomic, setter = setKSN:) NSData * _Null_unspecified kSN;
		[Export ("setKSN:", ArgumentSemantic.Copy)]
		NSData KSN { set; }

		// -(void)setHasReversal:(BOOL)hasReversal;
		[Export ("setHasReversal:")]
		bool HasReversal { set; }

		// -(void)setHasAdvise:(BOOL)hasAdvise;
		[Export ("setHasAdvise:")]
		bool HasAdvise { set; }

		// @property (copy, nonatomic, setter = setCardData:) BRAMETOMsrData * _Nullable cardData;
		[Export ("setCardData:", ArgumentSemantic.Copy)]
		BRAMETOMsrData CardData { set; }

		// @property (copy, nonatomic, setter = setUnencryptedTags:) NSMutableDictionary * _Nullable unencryptedTags;
		[Export ("setUnencryptedTags:", ArgumentSemantic.Copy)]
		NSMutableDictionary UnencryptedTags { set; }

		// @property (copy, nonatomic, setter = setEncryptedTags:) NSMutableDictionary * _Nullable encryptedTags;
		[Export ("setEncryptedTags:", ArgumentSemantic.Copy)]
		NSMutableDictionary EncryptedTags { set; }

		// @property (copy, nonatomic, setter = setMaskedTags:) NSMutableDictionary * _Nullable maskedTags;
		[Export ("setMaskedTags:", ArgumentSemantic.Copy)]
		NSMutableDictionary MaskedTags { set; }

		// -(void)updateUnencryptedTags:(NSDictionary * _Nonnull)tags;
		[Export ("updateUnencryptedTags:")]
		void UpdateUnencryptedTags (NSDictionary tags);

		// -(void)updateEncryptedTags:(NSDictionary * _Nonnull)tags;
		[Export ("updateEncryptedTags:")]
		void UpdateEncryptedTags (NSDictionary tags);

		// -(void)updateMaskedTags:(NSDictionary * _Nonnull)tags;
		[Export ("updateMaskedTags:")]
		void UpdateMaskedTags (NSDictionary tags);
	}

	/// <summary>
	/// Empty companion interface for TBDIDTDeviceCallback, used the same way as
	/// ITBDConnectionCallback. Every member below is required.
	/// BRAMETOConnectionCallback_didConnectionResult: has the same selector here as in
	/// BRAMETOConnectionCallback, so one native method on an object that adopts both protocols handles
	/// the call for both. The three-colon selectors such as "BRAMETODevice_didConfigLoaded:::" have
	/// unnamed second and third parts. The colon count must match the parameter count exactly, or
	/// the native call will not reach the managed method.
	/// </summary>
	interface ITBDIDTDeviceCallback {}
	// @protocol TBDIDTDeviceCallback
	[Protocol (Name = "TBDIDTDeviceCallback"), Model (AutoGeneratedName = true)]
	[BaseType (typeof(NSObject))]
	interface TBDIDTDeviceCallback {
		// @required -(void)BRAMETODevice_didPlugStatusChange:(BOOL)deviceInserted;
		[Abstract]
		[Export ("BRAMETODevice_didPlugStatusChange:")]
		void BRAMETODevice_didPlugStatusChange (bool deviceInserted);

		// @required -(void)BRAMETOConnectionCallback_didConnectionResult:(BRAMETODevice * _Nonnull)device;
		
		[Abstract]
		[Export ("BRAMETOConnectionCallback_didConnectionResult:")]
		void BRAMETOConnectionCallback_didConnectionResult (BRAMETODevice device);

		// @required -(void)BRAMETODevice_didConnectionResponse:(BRAMETOConnectionState)state;
		[Abstract]
		[Export ("BRAMETODevice_didConnectionResponse:")]
		void BRAMETODevice_didConnectionResponse (BRAMETOConnectionState state);

		// @required -(void)BRAMETODevice_didConfigLoaded:(BRAMETOResult)result :(BRAMETOErrorCodes)errorCode :(NSString * _Nonnull)errorMsg;
		[Abstract]
		[Export ("BRAMETODevice_didConfigLoaded:::")]
		void BRAMETODevice_didConfigLoaded (BRAMETOResult result, BRAMETOErrorCodes errorCode, string errorMsg);

		// @required -(void)BRAMETODevice_didInformationResponse:(BRAMETODeviceInformation * _Nonnull)info;
		[Abstract]
		[Export ("BRAMETODevice_didInformationResponse:")]
		void BRAMETODevice_didInformationResponse (BRAMETODeviceInformation info);

		// @required -(void)BRAMETODevice_didExecuteCommandAsyncResponse:(BRAMETOBaseCommand * _Nonnull)command;
		[Abstract]
		[Export ("BRAMETODevice_didExecuteCommandAsyncResponse:")]
		void BRAMETODevice_didExecuteCommandAsyncResponse (BRAMETOBaseCommand command);

		// @required -(void)BRAMETOTransaction_didTransactionStart:(BRAMETOResult)result :(int)errorCode :(NSString * _Nonnull)errorMsg;
		[Abstract]
		[Export ("BRAMETOTransaction_didTransactionStart:::")]
		void BRAMETOTransaction_didTransactionStart (BRAMETOResult result, int errorCode, string errorMsg);

		// @required -(void)BRAMETOTransaction_didMsrCardRead:(BRAMETOMsrData * _Nonnull)data;
		[Abstract]
		[Export ("BRAMETOTransaction_didMsrCardRead:")]
		void BRAMETOTransaction_didMsrCardRead (BRAMETOMsrData data);

		// @required -(void)BRAMETOTransaction_didEmvCardRead:(BRAMETOEmvData * _Nonnull)data;
		[Abstract]
		[Export ("BRAMETOTransaction_didEmvCardRead:")]
		void BRAMETOTransaction_didEmvCardRead (BRAMETOEmvData data);
	}

	/// <summary>
	/// Empty companion interface for the second callback protocol. It reports errors as
	/// ResponseCodes2 values, whereas TBDIDTDeviceCallback uses a BRAMETOResult plus an error code and
	/// message. The managed name BRAMETODevice_ConnectError differs from its selector
	/// "BRAMETOConnect_OnConnectError:". Dispatch goes by the Export string, so renaming the C# method
	/// is harmless, but changing the selector breaks delivery. The card-read selectors are the same
	/// as in TBDIDTDeviceCallback, so an object adopting both receives each card read through a
	/// single method.
	/// </summary>
	interface ITBDIDTDeviceCallback2 {}
	// @protocol TBDIDTDeviceCallback2
	[Protocol (Name = "TBDIDTDeviceCallback2"), Model (AutoGeneratedName = true)]
	[BaseType (typeof(NSObject))]
	public interface TBDIDTDeviceCallback2 {
		// @required -(void)BRAMETODevice_OnConnectionResponse2:(BRAMETOConnectionState2)state;
		[Abstract]
		[Export ("BRAMETODevice_OnConnectionResponse2:")]
		void BRAMETODevice_OnConnectionResponse2 (BRAMETOConnectionState2 state);

		// @required -(void)BRAMETOConnect_OnConnectError:(ResponseCodes2)<anonymous type>;
		[Abstract]
		[Export ("BRAMETOConnect_OnConnectError:")]
		void BRAMETODevice_ConnectError (ResponseCodes2 code);

		// @required -(void)BRAMETOConnect_OnBluetoothReady;
		[Abstract]
		[Export ("BRAMETOConnect_OnBluetoothReady")]
		void BRAMETOConnect_OnBluetoothReady ();

		// @required -(void)BRAMETOTransaction_didTransactionStart2;
		[Abstract]
		[Export ("BRAMETOTransaction_didTransactionStart2")]
		void BRAMETOTransaction_didTransactionStart2 ();

		// @required -(void)BRAMETOConnect_OnAttachDeviceName:(NSString * _Nonnull)<anonymous type>;
		[Abstract]
		[Export ("BRAMETOConnect_OnAttachDeviceName:")]
		void BRAMETOConnect_OnAttachDeviceName (string deviceName);

		// @required -(void)BRAMETOConnect_OnDetachDeviceName;
		[Abstract]
		[Export ("BRAMETOConnect_OnDetachDeviceName")]
		void BRAMETOConnect_OnDetachDeviceName ();

		// @required -(void)BRAMETOTransaction_OnTransactionStartError:(ResponseCodes2)<anonymous type>;
		[Abstract]
		[Export ("BRAMETOTransaction_OnTransactionStartError:")]
		void BRAMETOTransaction_OnTransactionStartError (ResponseCodes2 responseCode);

		// @required -(void)BRAMETOTransaction_OnTransactionStop;
		[Abstract]
		[Export ("BRAMETOTransaction_OnTransactionStop")]
		void BRAMETOTransaction_OnTransactionStop ();

		// @required -(void)BRAMETOTransaction_OnTransactionStopError:(ResponseCodes2)<anonymous type>;
		[Abstract]
		[Export ("BRAMETOTransaction_OnTransactionStopError:")]
		void BRAMETOTransaction_OnTransactionStopError (ResponseCodes2 responseCode);

		// @required -(void)BRAMETOTransaction_didMsrCardRead:(BRAMETOMsrData * _Nonnull)data;
		[Abstract]
		[Export ("BRAMETOTransaction_didMsrCardRead:")]
		void BRAMETOTransaction_didMsrCardRead (BRAMETOMsrData data);

		// @required -(void)BRAMETOTransaction_didEmvCardRead:(BRAMETOEmvData * _Nonnull)data;
		[Abstract]
		[Export ("BRAMETOTransaction_didEmvCardRead:")]
		void BRAMETOTransaction_didEmvCardRead (BRAMETOEmvData data);
	}
}
