/*
 * Binds TBDIDTDeviceController2, which connects by device name or UUID. It is configured through
 * BRAMETOSettings2 and offers a Destroy call besides Disconnect.
 */
using Foundation;
using ObjCRuntime;
using UIKit;

namespace VP3300IOSSDK
{
	// @class TBDIDTDeviceController2
	[BaseType(typeof(NSObject))]
	interface TBDIDTDeviceController2
	{
		/// <summary>
		/// Strong means the native controller retains the assigned device.
		/// </summary>
		[Export ("setCurrentDevice:", ArgumentSemantic.Strong)]
		BRAMETODevice CurrentDevice { set; }

		// -(void)connectWithDeviceName:(NSString * _Nonnull)deviceName;
		[Export ("connectWithDeviceName:")]
		void ConnectWithDeviceName (string deviceName);

		// -(void)connectWithUUID:(NSUUID * _Nonnull)UUID;
		[Export ("connectWithUUID:")]
		void ConnectWithUUID (NSUuid uuid);

		[Export ("destroy")]
		void Destroy ();

		[Export ("disconnect")]
		void Disconnect ();

		/// <summary>
		/// The C# name SetEnableLogging differs from the selector loggingEnable:, and the Export
		/// string is what binds them.
		/// </summary>
		[Export ("loggingEnable:")]
		void SetEnableLogging (bool enable);

		[Export ("setup:")]
		void Setup (BRAMETOSettings2 settings);

		[Export ("startTransaction:")]
		void StartTransaction (BRAMETOStartTransactionParams @params);

		[Export ("stopTransaction")]
		void StopTransaction ();
	}
}
