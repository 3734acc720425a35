/*
 * Binds the transaction parameters passed to StartTransaction on both controllers. Every property
 * is set-only and maps to an Objective-C setter.
 */
using Foundation;
using ObjCRuntime;
using UIKit;

namespace VP3300IOSSDK
{
	// @class BRAMETOStartTransactionParams
	// @interface BRAMETOStartTransactionParams : NSObject
	[BaseType (typeof(NSObject))]
	interface BRAMETOStartTransactionParams {
		[Export ("setAmount:")]
		double Amount { set; }

		[Export ("setFallback:")]
		bool Fallback { set; }

		[Export ("setForceOnline:")]
		bool ForceOnline { set; }

		[Export ("setOtherAmount:")]
		double OtherAmount { set; }

		/// <summary>
		/// Tags are passed as a single hex string; no parsing or validation happens in this
		/// binding.
		/// </summary>
		[Export ("setTagsInHex:", ArgumentSemantic.Strong)]
		string TagsInHex { set; }

		[Export ("setTransTimeout:")]
		double TransTimeout { set; }

		[Export ("setTransType:", ArgumentSemantic.Assign)]
		BRAMETOTransactionTypes TransType { set; }
	}
}
