using System;
using Foundation;
using ObjCRuntime;
using UIKit;

namespace VP3300IOSSDK
{
	// @class BRAMETOSettings
	// @interface BRAMETOSettings : NSObject
	[BaseType (typeof(NSObject))]
	interface BRAMETOSettings {
		[Export ("setTimeout:")]
		int Timeout { set; }

		// @property (nonatomic) id<TBDIDTDeviceCallback> delegate;
		[Wrap ("WeakDelegate")]
		TBDIDTDeviceCallback Delegate { set; }

		/// <summary>
		/// The delegate is held weakly, so the app must keep its own reference or callbacks stop
		/// once it is collected.
		/// </summary>
		[Export ("setDelegate:", ArgumentSemantic.Weak)]
		NSObject WeakDelegate { set; }
	}
}
