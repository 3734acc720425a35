using Foundation;
using ObjCRuntime;
using UIKit;
using CoreFoundation;

namespace NativeLibrary
{
	[BaseType (typeof(NSObject))]
	public partial interface BRAMETODeviceInformation
	{
		// @property (assign, nonatomic) BRAMETOErrorCodes errorCode;
		[Export ("errorCode", ArgumentSemantic.Assign)]
		BRAMETOErrorCodes ErrorCode { get; set; }

		// @property (nonatomic, strong) NSString * errorMessage;
		[Export ("errorMessage", ArgumentSemantic.Retain)]
		string ErrorMessage { get; set; }

		// @property (nonatomic, strong) NSString * firmwareVersion;
		[Export ("firmwareVersion", ArgumentSemantic.Retain)]
		string FirmwareVersion { get; set; }

		// @property (assign, nonatomic) BRAMETOResult result;
		[Export ("result", ArgumentSemantic.Assign)]
		BRAMETOResult Result { get; set; }

		// @property (nonatomic, strong) NSString * serialNumber;
		[Export ("serialNumber", ArgumentSemantic.Retain)]
		string SerialNumber { get; set; }
	}

	// @interface BRAMETOEmvData : NSObject
	[BaseType (typeof(NSObject))]
	public partial interface BRAMETOEmvData
	{
		// -(void)updateEncryptedTags:(NSDictionary *)tags;
		[Export ("updateEncryptedTags:")]
		void UpdateEncryptedTags (NSDictionary tags);

		// -(void)updateMaskedTags:(NSDictionary *)tags;
		[Export ("updateMaskedTags:")]
		void UpdateMaskedTags (NSDictionary tags);

		// -(void)updateUnencryptedTags:(NSDictionary *)tags;
		[Export ("updateUnencryptedTags:")]
		void UpdateUnencryptedTags (NSDictionary tags);

		// @property (nonatomic, strong) BRAMETOMsrData * cardData;
		[Export ("cardData", ArgumentSemantic.Retain)]
		BRAMETOMsrData CardData { get; set; }

		// @property (assign, nonatomic) BRAMETOCardType cardType;
		[Export ("cardType", ArgumentSemantic.Assign)]
		BRAMETOCardType CardType { get; set; }

		// @property (nonatomic, strong) NSMutableDictionary * encryptedTags;
		[Export ("encryptedTags", ArgumentSemantic.Retain)]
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

		// @property (nonatomic, strong) NSData * KSN;
		[Export ("KSN", ArgumentSemantic.Retain)]
		NSData KSN { get; set; }

		// @property (nonatomic, strong) NSMutableDictionary * maskedTags;
		[Export ("maskedTags", ArgumentSemantic.Retain)]
		NSMutableDictionary MaskedTags { get; set; }

		// @property (assign, nonatomic) BRAMETOResult result;
		[Export ("result", ArgumentSemantic.Assign)]
		BRAMETOResult Result { get; set; }

		// @property (assign, nonatomic) BRAMETOEmvResultCodesV2 resultCode;
		[Export ("resultCode", ArgumentSemantic.Assign)]
		BRAMETOEmvResultCodesV2 ResultCode { get; set; }

		// @property (nonatomic, strong) NSMutableDictionary * unencryptedTags;
		[Export ("unencryptedTags", ArgumentSemantic.Retain)]
		NSMutableDictionary UnencryptedTags { get; set; }
	}

	/// <summary>
	/// Empty interface that the binding generator fills in for the protocol below, so members can
	/// take any object that conforms to TBDIDTDeviceCallback, not only subclasses of the model
	/// class.
	/// </summary>
	interface ITBDIDTDeviceCallback { }
#if NATIVELIBRARY_DEFINITIONS_OF_GENERATED_CLASSES // their generated classes are built (BRAMETOGeneratedClasses.cs): one of the two per compile
	/// <summary>
	/// Protocol plus Model makes this both a conformable protocol and a base class whose members
	/// can be overridden, so a delegate only needs to override the callbacks it handles.
	/// </summary>
	[Protocol, Model]
	[BaseType (typeof(NSObject))]
	interface TBDIDTDeviceCallback
	{
		/// <summary>
		/// Every Abstract member must be implemented; a conforming type that leaves one out fails
		/// the protocol's required-method contract on the native side.
		/// </summary>
		[Abstract]
		[Export ("BRAMETODevice_didConfigLoaded:::")]
		void BRAMETODevice_didConfigLoaded (BRAMETOResult result, BRAMETOErrorCodes errorCode, string errorMsg);

		/// <summary>
		/// The selector has one argument, so its Export string ends in a single colon; the colon
		/// count must always match the parameter count.
		/// </summary>
		[Abstract]
		[Export ("BRAMETODevice_didConnectionResponse:")]
		void BRAMETODevice_didConnectionResponse (BRAMETOConnectionState state);

		/// <summary>
		/// The completed command comes back through this callback instead of as a return value, so
		/// results must be read here.
		/// </summary>
		[Abstract]
		[Export ("BRAMETODevice_didExecuteCommandAsyncResponse:")]
		void BRAMETODevice_didExecuteCommandAsyncResponse (BRAMETOBaseCommand command);

		[Abstract]
		[Export ("BRAMETODevice_didInformationResponse:")]
		void BRAMETODevice_didInformationResponse (BRAMETODeviceInformation info);

		/// <summary>
		/// True means a reader was inserted and false means it was removed.
		/// </summary>
		[Abstract]
		[Export ("BRAMETODevice_didPlugStatusChange:")]
		void BRAMETODevice_didPlugStatusChange (bool deviceInserted);

		/// <summary>
		/// Chip reads arrive here and magnetic-stripe reads arrive in the next callback, so a
		/// handler must implement both to see every card.
		/// </summary>
		[Abstract]
		[Export ("BRAMETOTransaction_didEmvCardRead:")]
		void BRAMETOTransaction_didEmvCardRead (BRAMETOEmvData data);

		[Abstract]
		[Export ("BRAMETOTransaction_didMsrCardRead:")]
		void BRAMETOTransaction_didMsrCardRead (BRAMETOMsrData data);

		// @optional -(void)BRAMETOTransaction_didTransactionStart:(BRAMETOResult)result :(int)errorCode :(NSString *)errorMsg;
		[Export ("BRAMETOTransaction_didTransactionStart:::")]
		void BRAMETOTransaction_didTransactionStart (BRAMETOResult result, int errorCode, string errorMsg);
	}
#endif
}
