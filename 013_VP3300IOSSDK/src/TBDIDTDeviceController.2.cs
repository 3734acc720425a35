/*
 * Binds TBDIDTDeviceController, which connects to a device, applies settings and configuration,
 * and starts or stops transactions. Each method maps one-to-one onto an Objective-C selector
 * through Export, so calls go straight to the native controller. The type also inherits
 * BRAMETOConnectionCallback, and it exports that protocol's connection and scanning methods
 * itself.
 */
using Foundation;
using ObjCRuntime;
using UIKit;

namespace VP3300IOSSDK
{
	// @class TBDIDTDeviceController
	[BaseType (typeof(NSObject))]
	interface TBDIDTDeviceController : BRAMETOConnectionCallback {
		[Export ("setCurrentDevice:", ArgumentSemantic.Strong)]
		BRAMETODevice CurrentDevice { set; }

		[Export ("disconnect")]
		void Disconnect ();

		// -(void)discoverAndConnect:(BRAMETOBaseConnectionParams * _Nonnull)paramConnection;
		[Export ("discoverAndConnect:")]
		void DiscoverAndConnect (BRAMETOBaseConnectionParams paramConnection);

		// -(void)executeCommandAsync:(BRAMETOBaseCommand * _Nonnull)command;
		[Export ("executeCommandAsync:")]
		void ExecuteCommandAsync (BRAMETOBaseCommand command);

		/// <summary>
		/// Returns void, so any device information has to arrive through a callback rather than as
		/// a return value.
		/// </summary>
		[Export ("getDeviceInformation")]
		void GetDeviceInformation ();

		[Export ("loadConfig:")]
		void LoadConfig (BRAMETOConfigData configData);

		/// <summary>
		/// Takes the configuration as a raw XML string instead of a BRAMETOConfigData object.
		/// </summary>
		[Export ("loadConfigWithXml:")]
		void LoadConfigWithXml (string xmlData);

		/// <summary>
		/// Uses the first settings type, BRAMETOSettings, not BRAMETOSettings2.
		/// </summary>
		[Export ("setup:")]
		void Setup (BRAMETOSettings settings);

		[Export ("startTransaction:")]
		void StartTransaction (BRAMETOStartTransactionParams @params);

		[Export ("stopDiscovering")]
		void StopDiscovering ();

		[Export ("stopTransaction")]
		void StopTransaction ();

		/// <summary>
		/// The selector carries the protocol name as a prefix, so the C# name matches it exactly.
		/// </summary>
		[Export ("BRAMETOConnectionCallback_didConnectionResult:")]
		void BRAMETOConnectionCallback_didConnectionResult (BRAMETODevice device);

		[Export ("BRAMETOConnectionCallback_didScanningEnd")]
		void BRAMETOConnectionCallback_didScanningEnd ();

		[Export ("BRAMETOConnectionCallback_didScanningStart")]
		void BRAMETOConnectionCallback_didScanningStart ();
	}
}
