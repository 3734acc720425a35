/*
 * Binds the BRAMETOSettings2 options object, which is passed to TBDIDTDeviceController2.Setup.
 * Every property is set-only.
 */
using System;
using Foundation;
using ObjCRuntime;
using UIKit;

namespace VP3300IOSSDK
{
	// @class BRAMETOSettings2
	[BaseType(typeof(NSObject))]
	public interface BRAMETOSettings2 {
		[Export ("setStopTransactionInDisconnect:")]
		bool StopTransactionInDisconnect { set; }

		[Export ("setStopTransactionOnEmvData:")]
		bool StopTransactionOnEMVData { set; }

		[Export ("setStopTransactionOnMsrData:")]
		bool StopTransactionOnMSRData { set; }

		[Export ("setTimeout:")]
		int Timeout { set; }

		//@property (nonatomic) id<TBDIDTDeviceCallback2> delegate;
		[Wrap ("WeakDelegate")]
		TBDIDTDeviceCallback2 Delegate { set; }

		/// <summary>
		/// Weak means the native side does not retain the delegate, so the caller must keep its own
		/// reference or callbacks stop.
		/// </summary>
		[Export ("setDelegate:", ArgumentSemantic.Weak)]
		NSObject WeakDelegate { set; }
	}
}
