/*
 * Declares Xamarin.iOS binding interfaces that map C# setter-only properties onto Objective-C
 * selectors of two NSObject-based native classes. One sets the delegate, the timeout and when a
 * transaction stops; the other holds transaction start parameters. Every property is write-only,
 * so values only flow into the native objects.
 */
using System;
using Foundation;
using ObjCRuntime;
using UIKit;

namespace VP3300IOSSDK {
	// @interface BRAMETOSettings2 : NSObject
	[BaseType (typeof(NSObject))]
	[DisableDefaultCtor]
	interface BRAMETOSettings2 {
		// -(void)setDelegate:(NSObject * _Nullable)delegate;
		[NullAllowed]
		NSObject WeakDelegate {
			// Weak semantics means the native object does not retain the delegate, so the caller
			// must keep its own reference alive.
			[Export ("setDelegate:", ArgumentSemantic.Weak)]
		set; }

		/// <summary>
		/// Wrap makes this a typed view over WeakDelegate, so setting either sets the same native
		/// delegate.
		/// </summary>
		[NullAllowed]
		[Wrap ("WeakDelegate")]
		TBDIDTDeviceCallback2 Delegate { 
			set; }

		// -(void)setStopTransactionInDisconnect:(BOOL)stopTransactionInDisconnect;
		bool StopTransactionInDisconnect { [Export ("setStopTransactionInDisconnect:")] set; }

		// -(void)setStopTransactionOnEmvData:(BOOL)obj;
		bool StopTransactionOnEMVData { [Export ("setStopTransactionOnEmvData:")] set; }

		// -(void)setStopTransactionOnMsrData:(BOOL)obj;
		bool StopTransactionOnMSRData { [Export ("setStopTransactionOnMsrData:")] set; }

		// -(void)setTimeout:(int)timeo;
		int Timeout { [Export ("setTimeout:")] set; }
	}

	[BaseType (typeof(NSObject))]
	[DisableDefaultCtor]
	interface BRAMETOStartTransactionParams {
		double Amount { [Export ("setAmount:")] set; }

		bool Fallback { [Export ("setFallback:")] set; }

		bool ForceOnline { [Export ("setForceOnline:")] set; }

		double OtherAmount { [Export ("setOtherAmount:")] set; }

		/// <summary>
		/// Retain semantics keeps the string alive on the native side, and null may be passed.
		/// </summary>
		[NullAllowed]
		string TagsInHex { [Export ("setTagsInHex:", ArgumentSemantic.Retain)] set; }

		double TransTimeout { [Export ("setTransTimeout:")] set; }

		BRAMETOTransactionTypes TransType { [Export ("setTransType:", ArgumentSemantic.Assign)] set; }
	}
}
