using System;
using Foundation;
using ObjCRuntime;

namespace VP3300IOSSDK {
	// @interface BRAMETOBluetoothConnection : BRAMETOBaseConnection
	[BaseType (typeof(BRAMETOBaseConnection))]
	interface BRAMETOBluetoothConnection {
		// @property (copy, nonatomic) BRAMETODevice * currentDevice;
		[Export ("setCurrentDevice:", ArgumentSemantic.Copy)]
		BRAMETODevice CurrentDevice { set; }
	}

	// @interface BRAMETOBluetoothConnectionParams : BRAMETOBaseConnectionParams
	[BaseType (typeof(BRAMETOBaseConnectionParams))]
	interface BRAMETOBluetoothConnectionParams {
		// @property (copy, nonatomic) NSString * prefix;
		[Export ("setPrefix:", ArgumentSemantic.Copy)]
		string Prefix { set; }

		// @property (copy, nonatomic) NSString * serialNumber;
		[Export ("setSerialNumber:", ArgumentSemantic.Copy)]
		string SerialNumber { set; }

		// @property (copy, nonatomic) NSString * UUID;
		[Export ("setUUID:", ArgumentSemantic.Copy)]
		string UUID { set; }
	}

	// @interface BRAMETOConfigData : NSObject
	[BaseType (typeof(NSObject))]
	interface BRAMETOConfigData {
		// @property (copy, nonatomic) NSString * ctlsAppData;
		[Export ("setCtlsAppData:", ArgumentSemantic.Copy)]
		string CtlsAppData { set; }

		// @property (copy, nonatomic) NSMutableArray * ctlsCapks;
		[Export ("setCtlsCapks:", ArgumentSemantic.Copy)]
		NSMutableArray CtlsCapks { set; }

		// @property (copy, nonatomic) NSString * ctlsTerminalData;
		[Export ("setCtlsTerminalData:", ArgumentSemantic.Copy)]
		string CtlsTerminalData { set; }

		// @property (copy, nonatomic) NSMutableDictionary * emvAppData;
		[Export ("setEmvAppData:", ArgumentSemantic.Copy)]
		NSMutableDictionary EmvAppData { set; }

		// @property (copy, nonatomic) NSMutableArray * emvCapks;
		[Export ("setEmvCapks:", ArgumentSemantic.Copy)]
		NSMutableArray EmvCapks { set; }

		// @property (copy, nonatomic) NSString * emvTerminalData;
		[Export ("setEmvTerminalData:", ArgumentSemantic.Copy)]
		string EmvTerminalData { set; }
	}

	/// <summary>
	/// Protocol the native library uses to report scanning and connection events. The native side
	/// calls these methods by the Export strings, so each string must match the Objective-C
	/// selector exactly, including the class-name prefix. Renaming the C# method is harmless;
	/// changing the string stops that callback from arriving. The header marks all three as
	/// required. Implementers should override each one, because a scan reports both a start and an
	/// end, and any device found arrives through didConnectionResult.
	/// </summary>
	[Protocol, Model]
	[BaseType (typeof(NSObject))]
	interface BRAMETOConnectionCallback {
		// @required -(void)BRAMETOConnectionCallback_didConnectionResult:(BRAMETODevice *)device;
		[Export ("BRAMETOConnectionCallback_didConnectionResult:")]
		void BRAMETOConnectionCallback_didConnectionResult (BRAMETODevice device);

		// @required -(void)BRAMETOConnectionCallback_didScanningEnd;
		[Export ("BRAMETOConnectionCallback_didScanningEnd")]
		void BRAMETOConnectionCallback_didScanningEnd ();

		// @required -(void)BRAMETOConnectionCallback_didScanningStart;
		[Export ("BRAMETOConnectionCallback_didScanningStart")]
		void BRAMETOConnectionCallback_didScanningStart ();
	}

	// @interface BRAMETODevice : NSObject
	[BaseType (typeof(NSObject))]
	interface BRAMETODevice {
		// @property (copy, nonatomic) BRAMETOBaseConnectionParams * connectionParams;
		[Export ("setConnectionParams:", ArgumentSemantic.Copy)]
		BRAMETOBaseConnectionParams ConnectionParams { set; }

		// @property (assign, nonatomic) BRAMETOConnectionState currentState;
		[Export ("setCurrentState:", ArgumentSemantic.Assign)]
		BRAMETOConnectionState CurrentState { set; }

		// @property (copy, nonatomic) NSString * name;
		[Export ("setName:", ArgumentSemantic.Copy)]
		string Name { set; }

		// @property (assign, nonatomic) BRAMETODeviceTypes type;
		[Export ("setType:", ArgumentSemantic.Assign)]
		BRAMETODeviceTypes Type { set; }
	}

	// @interface BRAMETODeviceInformation : NSObject
	[BaseType (typeof(NSObject))]
	interface BRAMETODeviceInformation {
		// @property (assign, nonatomic) BRAMETOErrorCodes errorCode;
		[Export ("setErrorCode:", ArgumentSemantic.Assign)]
		BRAMETOErrorCodes ErrorCode { set; }

		// @property (copy, nonatomic) NSString * errorMessage;
		[Export ("setErrorMessage:", ArgumentSemantic.Copy)]
		string ErrorMessage { set; }

		// @property (copy, nonatomic) NSString * firmwareVersion;
		[Export ("setFirmwareVersion:", ArgumentSemantic.Copy)]
		string FirmwareVersion { set; }

		// @property (assign, nonatomic) BRAMETOResult result;
		[Export ("setResult:", ArgumentSemantic.Assign)]
		BRAMETOResult Result { set; }

		// @property (copy, nonatomic) NSString * serialNumber;
		[Export ("setSerialNumber:", ArgumentSemantic.Copy)]
		string SerialNumber { set; }
	}

	// @interface BRAMETOEmvData : NSObject
	[BaseType (typeof(NSObject))]
	interface BRAMETOEmvData {
		// @property (copy, nonatomic) BRAMETOMsrData * cardData;
		[Export ("cardData", ArgumentSemantic.Copy)]
		BRAMETOMsrData CardData { get; set; }

		// @property (assign, nonatomic) BRAMETOCardType cardType;
		[Export ("cardType", ArgumentSemantic.Assign)]
		BRAMETOCardType CardType { get; set; }

		// @property (copy, nonatomic) NSMutableDictionary * encryptedTags;
		[Export ("encryptedTags", ArgumentSemantic.Copy)]
		NSMutableDictionary EncryptedTags { get; set; }

		// @property (assign, nonatomic) BRAMETOCaptureEncryptType encryptionMode;
		[Export ("encryptionMode", ArgumentSemantic.Assign)]
		BRAMETOCaptureEncryptType EncryptionMode { get; set; }

		// @property (assign, nonatomic) int errorCode;
		[Export ("errorCode")]
		int ErrorCode { get; set; }

		// @property (assign, nonatomic) BOOL hasAdvise;
		[Export ("hasAdvise")]
		bool HasAdvise { get; set; }

		// @property (assign, nonatomic) BOOL hasReversal;
		[Export ("hasReversal")]
		bool HasReversal { get; set; }

		// @property (copy, nonatomic) NSData * KSN;
		[Export ("KSN", ArgumentSemantic.Copy)]
		NSData KSN { get; set; }

		// @property (copy, nonatomic) NSMutableDictionary * maskedTags;
		[Export ("maskedTags", ArgumentSemantic.Copy)]
		NSMutableDictionary MaskedTags { get; set; }

		// @property (assign, nonatomic) BRAMETOResult result;
		[Export ("result", ArgumentSemantic.Assign)]
		BRAMETOResult Result { get; set; }

		// @property (assign, nonatomic) BRAMETOEmvResultCodesV2 resultCode;
		[Export ("resultCode", ArgumentSemantic.Assign)]
		BRAMETOEmvResultCodesV2 ResultCode { get; set; }

		// @property (copy, nonatomic) NSMutableDictionary * unencryptedTags;
		[Export ("unencryptedTags", ArgumentSemantic.Copy)]
		NSMutableDictionary UnencryptedTags { get; set; }

		// -(void)updateEncryptedTags:(NSDictionary *)tags;
		[Export ("updateEncryptedTags:")]
		void UpdateEncryptedTags (NSDictionary tags);

		// -(void)updateMaskedTags:(NSDictionary *)tags;
		[Export ("updateMaskedTags:")]
		void UpdateMaskedTags (NSDictionary tags);

		// -(void)updateUnencryptedTags:(NSDictionary *)tags;
		[Export ("updateUnencryptedTags:")]
		void UpdateUnencryptedTags (NSDictionary tags);
	}

	/// <summary>
	/// Device and transaction callback protocol. It repeats the
	/// BRAMETOConnectionCallback_didConnectionResult selector from BRAMETOConnectionCallback. If
	/// one object adopts both protocols, one override answers both, since Objective-C dispatches by
	/// selector and not by protocol. In a selector such as "BRAMETODevice_didConfigLoaded:::" each
	/// colon stands for one unnamed argument. The colon count must equal the C# parameter count,
	/// and the parameters must keep the native order: result, then error code, then message. The
	/// error code in didTransactionStart is a plain int, while didConfigLoaded passes
	/// BRAMETOErrorCodes. Each parameter type follows the native header, so a transaction error is
	/// not converted to the enum here. Card data reaches the app through two separate callbacks:
	/// didEmvCardRead delivers BRAMETOEmvData, whose masked, encrypted and unencrypted tag
	/// dictionaries come with a KSN, and didMsrCardRead delivers BRAMETOMsrData.
	/// </summary>
	[Protocol, Model]
	[BaseType (typeof(NSObject))]
	interface TBDIDTDeviceCallback {
		// @required -(void)BRAMETOConnectionCallback_didConnectionResult:(BRAMETODevice *)device;
		[Export ("BRAMETOConnectionCallback_didConnectionResult:")]
		void BRAMETOConnectionCallback_didConnectionResult (BRAMETODevice device);

		// @required -(void)BRAMETODevice_didConfigLoaded:(BRAMETOResult)result :(BRAMETOErrorCodes)errorCode :(NSString *)errorMsg;
		[Export ("BRAMETODevice_didConfigLoaded:::")]
		void BRAMETODevice_didConfigLoaded (BRAMETOResult result, BRAMETOErrorCodes errorCode, string errorMsg);

		// @required -(void)BRAMETODevice_didConnectionResponse:(BRAMETOConnectionState)state;
		[Export ("BRAMETODevice_didConnectionResponse:")]
		void BRAMETODevice_didConnectionResponse (BRAMETOConnectionState state);

		// @required -(void)BRAMETODevice_didExecuteCommandAsyncResponse:(BRAMETOBaseCommand *)command;
		[Export ("BRAMETODevice_didExecuteCommandAsyncResponse:")]
		void BRAMETODevice_didExecuteCommandAsyncResponse (BRAMETOBaseCommand command);

		// @required -(void)BRAMETODevice_didInformationResponse:(BRAMETODeviceInformation *)info;
		[Export ("BRAMETODevice_didInformationResponse:")]
		void BRAMETODevice_didInformationResponse (BRAMETODeviceInformation info);

		// @required -(void)BRAMETODevice_didPlugStatusChange:(BOOL)deviceInserted;
		[Export ("BRAMETODevice_didPlugStatusChange:")]
		void BRAMETODevice_didPlugStatusChange (bool deviceInserted);

		// @required -(void)BRAMETOTransaction_didEmvCardRead:(BRAMETOEmvData *)data;
		[Export ("BRAMETOTransaction_didEmvCardRead:")]
		void BRAMETOTransaction_didEmvCardRead (BRAMETOEmvData data);

		// @required -(void)BRAMETOTransaction_didMsrCardRead:(BRAMETOMsrData *)data;
		[Export ("BRAMETOTransaction_didMsrCardRead:")]
		void BRAMETOTransaction_didMsrCardRead (BRAMETOMsrData data);

		// @required -(void)BRAMETOTransaction_didTransactionStart:(BRAMETOResult)result :(int)errorCode :(NSString *)errorMsg;
		[Export ("BRAMETOTransaction_didTransactionStart:::")]
		void BRAMETOTransaction_didTransactionStart (BRAMETOResult result, int errorCode, string errorMsg);
	}
}
