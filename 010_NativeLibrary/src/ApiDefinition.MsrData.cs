using System;
using ObjCRuntime;
using Foundation;
using CoreGraphics;
using UIKit;
using CoreFoundation;
using Security;

namespace NativeLibrary
{
#if NATIVELIBRARY_REPEATED_DEFINITIONS // other enums under the names BRAMETONativeLibrary.cs and Structs.cs define (with the values 013 has): one per compile
	/// <summary>
	/// Values are passed across to the native library as unsigned 32-bit integers, so each member's
	/// number must match the native declaration; inserting or reordering members shifts every later
	/// value.
	/// </summary>
	public enum BRAMETOCaptureEncodeType : uint
	{
		/// <summary>
		/// Members after this one take consecutive values, so WCNull is 1 and WCPackBytefrom8 is 9.
		/// </summary>
		Undefined = 0, 
		WCNull,                 // Null encoding, writes nothing for Wide Characters 
		WC16bpsSwap,             // Swap the bytes of  the wide char
		WCExpand8Bto16,          // Expand 8-bits to 16-bits for wide char
		WCExpand8Bto16Swap,      // Expand 8-bits to 16-bits and swap bytes
		WCPack6from8,            // Throw out every 2 most-significant bits for sextet mode
		WCPack5from8,            // Throw out every 3 most-significant bits for septet mode
		WCPack6from8_8b,         // Throw out every 2 most-significant bits and write bytes with high bits set
		WCPack5from8_8b,         // Throw out every 3 most-significant bits and write bytes with high bits set
		WCPackBytefrom8,         // Write a byte value for every 8-bit wide char
	}

	/// <summary>
	/// The numbers are set explicitly, so MSR_ENCRYPT is 0 and is the value a fresh unsigned field
	/// holds before anything is assigned.
	/// </summary>
	public enum BRAMETOCaptureEncryptType : uint
	{
		MSR_ENCRYPT = 0,
		MSR_BASE64 = 1,
		MSR_NONE = 2,
	}
		
	/// <summary>
	/// SWIPE_SUCCESS is the only member with an explicit value; the rest count up from it, so
	/// SWIPE_UNDEFINED is 7. Any value the native side adds beyond these still arrives and can fall
	/// outside the named members.
	/// </summary>
	public enum BRAMETOMsrResult : uint
	{
		SWIPE_SUCCESS = 0,
		SWIPE_NO_DATA,
		SWIPE_FAIL,
		SWIPE_DATA_ERROR,
		SWIPE_SDK_BUSY,
		/// <summary>
		/// The member name is kept as the native side spells it, since callers bind to this
		/// identifier.
		/// </summary>
		SWIPE_RECODING_LEN_EXCEED,
		/// <summary>
		/// The member name is kept as the native side spells it, since callers bind to this
		/// identifier.
		/// </summary>
		SWIPE_FUNCTION_NOT_AVAIABLE,
		SWIPE_UNDEFINED,
	}
#endif

	[BaseType (typeof(NSObject))]
	public partial interface BRAMETOMsrData
	{
		//- (nonnull instancetype)init OBJC_DESIGNATED_INITIALIZER;
		[Export ("init")]
		IntPtr Constructor ();

		// @property (assign, nonatomic) TDCaptureEncodeType captureEncodeType;
		[Export("captureEncodeType", ArgumentSemantic.Assign)]
		BRAMETOCaptureEncodeType CaptureEncodeType { get; set; }

		// @property (assign, nonatomic) BRAMETOCaptureEncryptType captureEncryptType;
		[Export("captureEncryptType", ArgumentSemantic.Assign)]
		BRAMETOCaptureEncryptType CaptureEncryptType { get; set; }

		// @property (retain, nonatomic) NSData * _Nullable cardData;
		[Export("cardData", ArgumentSemantic.Retain)]
		NSData CardData { get; set; }

		// @property (retain, nonatomic) NSData * _Nullable encTrack1;
		[Export("encTrack1", ArgumentSemantic.Retain)]
		NSData EncTrack1 { get; set; }

		// @property (retain, nonatomic) NSData * _Nullable encTrack2;
		[Export("encTrack2", ArgumentSemantic.Retain)]
		NSData EncTrack2 { get; set; }

		// @property (retain, nonatomic) NSData * _Nullable encTrack3;
		[Export("encTrack3", ArgumentSemantic.Retain)]
		NSData EncTrack3 { get; set; }

		// @property (retain, nonatomic) NSDictionary * _Nullable encryptedTags;
		[Export("encryptedTags", ArgumentSemantic.Retain)]
		NSDictionary EncryptedTags { get; set; }

		// @property (retain, nonatomic) NSData * _Nullable hashTrack1;
		[Export("hashTrack1", ArgumentSemantic.Retain)]
		NSData HashTrack1 { get; set; }

		// @property (retain, nonatomic) NSData * _Nullable hashTrack2;
		[Export("hashTrack2", ArgumentSemantic.Retain)]
		NSData HashTrack2 { get; set; }

		// @property (retain, nonatomic) NSData * _Nullable hashTrack3;
		[Export("hashTrack3", ArgumentSemantic.Retain)]
		NSData HashTrack3 { get; set; }

		// @property (assign, nonatomic) BOOL iccPresent;
		[Export("iccPresent")]
		bool IccPresent { get; set; }

		// @property (retain, nonatomic) NSData * _Nullable KSN;
		[Export("KSN", ArgumentSemantic.Retain)]
		NSData KSN { get; set; }

		// @property (retain, nonatomic) NSDictionary * _Nullable maskedTags;
		[Export("maskedTags", ArgumentSemantic.Retain)]
		NSDictionary MaskedTags { get; set; }

		// @property (retain, nonatomic) NSString * _Nullable RSN;
		[Export("RSN", ArgumentSemantic.Retain)]
		string RSN { get; set; }

		// @property (assign, nonatomic) unsigned char readStatus;
		[Export("readStatus")]
		byte ReadStatus { get; set; }

		// @property (assign, nonatomic) BRAMETOMsrResult result;
		[Export("result", ArgumentSemantic.Assign)]
		BRAMETOMsrResult Result { get; set; }

		// @property (retain, nonatomic) NSData * _Nullable sessionID;
		[Export("sessionID", ArgumentSemantic.Retain)]
		NSData SessionID { get; set; }

		// @property (retain, nonatomic) NSString * _Nullable track1;
		[Export("track1", ArgumentSemantic.Retain)]
		string Track1 { get; set; }

		// @property (assign, nonatomic) int track1Length;
		[Export("track1Length")]
		int Track1Length { get; set; }

		// @property (retain, nonatomic) NSString * _Nullable track2;
		[Export("track2", ArgumentSemantic.Retain)]
		string Track2 { get; set; }

		// @property (assign, nonatomic) int track2Length;
		[Export("track2Length")]
		int Track2Length { get; set; }

		// @property (retain, nonatomic) NSString * _Nullable track3;
		[Export("track3", ArgumentSemantic.Retain)]
		string Track3 { get; set; }

		// @property (assign, nonatomic) int track3Length;
		[Export("track3Length")]
		int Track3Length { get; set; }

		// @property (retain, nonatomic) NSDictionary * _Nullable unencryptedTags;
		[Export("unencryptedTags", ArgumentSemantic.Retain)]
		NSDictionary UnencryptedTags { get; set; }
	}
}
