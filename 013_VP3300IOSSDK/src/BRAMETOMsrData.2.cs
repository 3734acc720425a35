/*
 * Binds the Objective-C BRAMETOMsrData class into C# so managed code can fill in the results of a
 * magnetic stripe read. Each property exposes only its Objective-C setter through Export, so from
 * C# these values can be written but not read back. Object and string values use strong setters,
 * while enums and primitives are copied by value.
 */
using Foundation;
using ObjCRuntime;
using UIKit;

namespace VP3300IOSSDK
{
	// @class BRAMETOMsrData
	// @interface BRAMETOMsrData : NSObject
	[BaseType (typeof(NSObject))]
	public interface BRAMETOMsrData {
		/// <summary>
		/// Assign suits enum setters, because the value is copied and no object ownership is
		/// involved.
		/// </summary>
		[Export ("setCaptureEncodeType:", ArgumentSemantic.Assign)]
		BRAMETOCaptureEncodeType CaptureEncodeType { set; }

		[Export ("setCaptureEncryptType:", ArgumentSemantic.Assign)]
		BRAMETOCaptureEncryptType CaptureEncryptType { set; }

		/// <summary>
		/// Strong means the native object retains the NSData passed in, so it stays alive after the
		/// managed caller drops its reference.
		/// </summary>
		[Export ("setCardData:", ArgumentSemantic.Strong)]
		NSData CardData { set; }

		[Export ("setEncTrack1:", ArgumentSemantic.Strong)]
		NSData EncTrack1 { set; }

		[Export ("setEncTrack2:", ArgumentSemantic.Strong)]
		NSData EncTrack2 { set; }

		[Export ("setEncTrack3:", ArgumentSemantic.Strong)]
		NSData EncTrack3 { set; }

		/// <summary>
		/// The three tag dictionaries (encrypted, masked and unencrypted) are separate setters;
		/// nothing here requires all of them to be set.
		/// </summary>
		[Export ("setEncryptedTags:", ArgumentSemantic.Strong)]
		NSDictionary EncryptedTags { set; }

		[Export ("setHashTrack1:", ArgumentSemantic.Strong)]
		NSData HashTrack1 { set; }

		[Export ("setHashTrack2:", ArgumentSemantic.Strong)]
		NSData HashTrack2 { set; }

		[Export ("setHashTrack3:", ArgumentSemantic.Strong)]
		NSData HashTrack3 { set; }

		/// <summary>
		/// No ArgumentSemantic is given because a bool is passed by value.
		/// </summary>
		[Export ("setIccPresent:")]
		bool IccPresent { set; }

		[Export ("setKSN:", ArgumentSemantic.Strong)]
		NSData KSN { set; }

		[Export ("setMaskedTags:", ArgumentSemantic.Strong)]
		NSDictionary MaskedTags { set; }

		/// <summary>
		/// Managed strings are marshaled to NSString for the Objective-C setter.
		/// </summary>
		[Export ("setRSN:", ArgumentSemantic.Strong)]
		string RSN { set; }

		[Export ("setReadStatus:")]
		byte ReadStatus { set; }

		[Export ("setResult:", ArgumentSemantic.Assign)]
		BRAMETOMsrResult Result { set; }

		[Export ("setSessionID:", ArgumentSemantic.Strong)]
		NSData SessionID { set; }

		[Export ("setTrack1:", ArgumentSemantic.Strong)]
		string Track1 { set; }

		/// <summary>
		/// The length is set on its own and is not derived from Track1, so keeping the two
		/// consistent is left to the caller.
		/// </summary>
		[Export ("setTrack1Length:")]
		int Track1Length { set; }

		[Export ("setTrack2:", ArgumentSemantic.Strong)]
		string Track2 { set; }

		[Export ("setTrack2Length:")]
		int Track2Length { set; }

		[Export ("setTrack3:", ArgumentSemantic.Strong)]
		string Track3 { set; }

		[Export ("setTrack3Length:")]
		int Track3Length { set; }

		[Export ("setUnencryptedTags:", ArgumentSemantic.Strong)]
		NSDictionary UnencryptedTags { set; }
	}
}
