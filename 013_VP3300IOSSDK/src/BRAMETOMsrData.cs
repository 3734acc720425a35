/*
 * Exposes a native record of one card read to managed code as setter-only properties, each tied by
 * its Export attribute to the matching Objective-C setter selector. The record groups plain track
 * text with per-track lengths, per-track encrypted and hash data, three tag dictionaries, KSN, RSN
 * and session data, and status and result values. Instances reach managed code as the argument of
 * BRAMETOTransaction_didMsrCardRead on the callback protocol. No property has a getter, so nothing
 * assigned here can be read back through this class.
 */
#nullable enable

using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using Foundation;
using ObjCRuntime;

namespace VP3300IOSSDK {
	// @interface BRAMETOMsrData : NSObject
	[Register ("BRAMETOMsrData", true)]
	public unsafe class BRAMETOMsrData : NSObject {
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual BRAMETOCaptureEncodeType CaptureEncodeType {
			// The enum is passed by value, so Assign is the matching semantic: the native side
			// stores the raw value and retains nothing. The managed property name can change
			// freely, but the selector string must stay exactly as it is, trailing colon included,
			// because the native side matches calls by selector.
			[Export ("setCaptureEncodeType:", ArgumentSemantic.Assign)]
			[MethodImpl (MethodImplOptions.NoInlining)]
			set {
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual BRAMETOCaptureEncryptType CaptureEncryptType {
			// This follows the same pattern as CaptureEncodeType: an enum set by value through an
			// Assign selector.
			[Export ("setCaptureEncryptType:", ArgumentSemantic.Assign)]
			[MethodImpl (MethodImplOptions.NoInlining)]
			set {
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual NSData CardData {
			// Strong declares that the native object keeps a strong reference to the NSData it is
			// given, so that data outlives the managed reference used to assign it.
			[Export ("setCardData:", ArgumentSemantic.Strong)]
			[MethodImpl (MethodImplOptions.NoInlining)]
			set {
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual NSDictionary EncryptedTags {
			// EncryptedTags, MaskedTags and UnencryptedTags share one shape: each is a whole
			// NSDictionary held strongly. This class puts no constraint on the keys or value
			// types, so any NSDictionary is accepted.
			[Export ("setEncryptedTags:", ArgumentSemantic.Strong)]
			[MethodImpl (MethodImplOptions.NoInlining)]
			set {
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual NSData EncTrack1 {
			// EncTrack1 to EncTrack3 form one NSData property per track, and HashTrack1 to
			// HashTrack3 repeat the same Strong selector pattern.
			[Export ("setEncTrack1:", ArgumentSemantic.Strong)]
			[MethodImpl (MethodImplOptions.NoInlining)]
			set {
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual NSData EncTrack2 {
			[Export ("setEncTrack2:", ArgumentSemantic.Strong)]
			[MethodImpl (MethodImplOptions.NoInlining)]
			set {
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual NSData EncTrack3 {
			[Export ("setEncTrack3:", ArgumentSemantic.Strong)]
			[MethodImpl (MethodImplOptions.NoInlining)]
			set {
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual NSData HashTrack1 {
			[Export ("setHashTrack1:", ArgumentSemantic.Strong)]
			[MethodImpl (MethodImplOptions.NoInlining)]
			set {
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual NSData HashTrack2 {
			[Export ("setHashTrack2:", ArgumentSemantic.Strong)]
			[MethodImpl (MethodImplOptions.NoInlining)]
			set {
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual NSData HashTrack3 {
			[Export ("setHashTrack3:", ArgumentSemantic.Strong)]
			[MethodImpl (MethodImplOptions.NoInlining)]
			set {
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual bool IccPresent {
			// Value types such as bool, byte and int carry no ArgumentSemantic because they are
			// passed by value and there is nothing to retain.
			[Export ("setIccPresent:")]
			[MethodImpl (MethodImplOptions.NoInlining)]
			set {
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual NSData KSN {
			// KSN is typed as NSData, not string, so any text form of it has to be turned into
			// bytes before it is assigned.
			[Export ("setKSN:", ArgumentSemantic.Strong)]
			[MethodImpl (MethodImplOptions.NoInlining)]
			set {
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual NSDictionary MaskedTags {
			[Export ("setMaskedTags:", ArgumentSemantic.Strong)]
			[MethodImpl (MethodImplOptions.NoInlining)]
			set {
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual string RSN {
			// Unlike KSN, RSN is bound as a managed string, which is marshalled to an Objective-C
			// string at the call.
			[Export ("setRSN:", ArgumentSemantic.Strong)]
			[MethodImpl (MethodImplOptions.NoInlining)]
			set {
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual byte ReadStatus {
			// ReadStatus is a single byte, so any value from 0 to 255 is accepted.
			[Export ("setReadStatus:")]
			[MethodImpl (MethodImplOptions.NoInlining)]
			set {
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual BRAMETOMsrResult Result {
			// Result uses the BRAMETOMsrResult enum with Assign, like the two type properties
			// above.
			[Export ("setResult:", ArgumentSemantic.Assign)]
			[MethodImpl (MethodImplOptions.NoInlining)]
			set {
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual NSData SessionID {
			[Export ("setSessionID:", ArgumentSemantic.Strong)]
			[MethodImpl (MethodImplOptions.NoInlining)]
			set {
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual string Track1 {
			// Each track string and its length are separate properties. Nothing in this class ties
			// Track1Length to the length of Track1, so the two are set independently and can
			// disagree; the same holds for tracks 2 and 3.
			[Export ("setTrack1:", ArgumentSemantic.Strong)]
			[MethodImpl (MethodImplOptions.NoInlining)]
			set {
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual int Track1Length {
			[Export ("setTrack1Length:")]
			[MethodImpl (MethodImplOptions.NoInlining)]
			set {
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual string Track2 {
			[Export ("setTrack2:", ArgumentSemantic.Strong)]
			[MethodImpl (MethodImplOptions.NoInlining)]
			set {
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual int Track2Length {
			[Export ("setTrack2Length:")]
			[MethodImpl (MethodImplOptions.NoInlining)]
			set {
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual string Track3 {
			[Export ("setTrack3:", ArgumentSemantic.Strong)]
			[MethodImpl (MethodImplOptions.NoInlining)]
			set {
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual int Track3Length {
			[Export ("setTrack3Length:")]
			[MethodImpl (MethodImplOptions.NoInlining)]
			set {
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual NSDictionary UnencryptedTags {
			// UnencryptedTags, like MaskedTags and EncryptedTags, is replaced as a whole
			// dictionary, not entry by entry.
			[Export ("setUnencryptedTags:", ArgumentSemantic.Strong)]
			[MethodImpl (MethodImplOptions.NoInlining)]
			set {
			}
		}
	}
}
