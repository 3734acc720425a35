using ObjCRuntime;
using Foundation;
using CoreAnimation;
using CoreGraphics;
using UIKit;
using Security;
using System.Diagnostics.CodeAnalysis;

namespace VP3300IOSSDK
{
	// @protocol TBDIDTDeviceCallback <NSObject>
	[Protocol(Name = "_TtP12VP3300IOSSDK26TBDIDTDeviceCallback_")]
	interface TBDIDTDeviceCallback
	{
		// @required -(void)BRAMETODevice_didPlugStatusChange:(BOOL)deviceInserted;
		[Abstract]
		[Export("BRAMETODevice_didPlugStatusChange:")]
		void BRAMETODevice_didPlugStatusChange(bool deviceInserted);

		// @required -(void)BRAMETOConnectionCallback_didConnectionResult:(BRAMETODevice * _Nullable)device;
		[Abstract]
		[Export("BRAMETOConnectionCallback_didConnectionResult:")]
		void BRAMETOConnectionCallback_didConnectionResult([NullAllowed] BRAMETODevice device);

		// @required -(void)BRAMETODevice_didConnectionResponse:(BRAMETOConnectionState)state;
		[Abstract]
		[Export("BRAMETODevice_didConnectionResponse:")]
		void BRAMETODevice_didConnectionResponse(BRAMETOConnectionState state);

		// @required -(void)BRAMETODevice_didConfigLoaded:(BRAMETOResult)result :(BRAMETOErrorCodes)errorCode :(NSString * _Nullable)errorMsg;
		[Abstract]
		[Export("BRAMETODevice_didConfigLoaded:::")]
		void BRAMETODevice_didConfigLoaded(BRAMETOResult result, BRAMETOErrorCodes errorCode, [NullAllowed] string errorMsg);

		// @required -(void)BRAMETODevice_didInformationResponse:(BRAMETODeviceInformation * _Nullable)info;
		[Abstract]
		[Export("BRAMETODevice_didInformationResponse:")]
		void BRAMETODevice_didInformationResponse([NullAllowed] BRAMETODeviceInformation info);

		// @required -(void)BRAMETODevice_didExecuteCommandAsyncResponse:(BRAMETOBaseCommand * _Nullable)command;
		[Abstract]
		[Export("BRAMETODevice_didExecuteCommandAsyncResponse:")]
		void BRAMETODevice_didExecuteCommandAsyncResponse([NullAllowed] BRAMETOBaseCommand command);

		// @required -(void)BRAMETOTransaction_didTransactionStart:(BRAMETOResult)result :(int)errorCode :(NSString * _Nullable)errorMsg;
		[Abstract]
		[Export("BRAMETOTransaction_didTransactionStart:::")]
		void BRAMETOTransaction_didTransactionStart(BRAMETOResult result, int errorCode, [NullAllowed] string errorMsg);

		// @required -(void)BRAMETOTransaction_didMsrCardRead:(BRAMETOMsrData * _Nullable)data;
		[Abstract]
		[Export("BRAMETOTransaction_didMsrCardRead:")]
		void BRAMETOTransaction_didMsrCardRead([NullAllowed] BRAMETOMsrData data);

		// @required -(void)BRAMETOTransaction_didEmvCardRead:(BRAMETOEmvData * _Nonnull)data;
		[Abstract]
		[Export("BRAMETOTransaction_didEmvCardRead:")]
		void BRAMETOTransaction_didEmvCardRead(BRAMETOEmvData data);
	}

	// @protocol BRAMETOConnectionCallback <NSObject>
	[Protocol(Name = "_TtP12VP3300IOSSDK27BRAMETOConnectionCallback_")]
	interface BRAMETOConnectionCallback
	{
		// @required -(void)BRAMETOConnectionCallback_didScanningStart;
		[Abstract]
		[Export("BRAMETOConnectionCallback_didScanningStart")]
		void BRAMETOConnectionCallback_didScanningStart();

		// @required -(void)BRAMETOConnectionCallback_didScanningEnd;
		[Abstract]
		[Export("BRAMETOConnectionCallback_didScanningEnd")]
		void BRAMETOConnectionCallback_didScanningEnd();

		// @required -(void)BRAMETOConnectionCallback_didConnectionResult:(BRAMETODevice * _Nullable)device;
		[Abstract]
		[Export("BRAMETOConnectionCallback_didConnectionResult:")]
		void BRAMETOConnectionCallback_didConnectionResult([NullAllowed] BRAMETODevice device);
	}

	// @protocol TBDIDTDeviceCallback2 <NSObject>
	[Protocol(Name = "_TtP12VP3300IOSSDK27TBDIDTDeviceCallback2_")]
	interface TBDIDTDeviceCallback2
	{
		// @required -(void)BRAMETODevice_OnConnectionResponse2:(BRAMETOConnectionState2)state;
		[Abstract]
		[Export("BRAMETODevice_OnConnectionResponse2:")]
		void BRAMETODevice_OnConnectionResponse2(BRAMETOConnectionState2 state);

		// @required -(void)BRAMETOConnect_OnConnectError:(ResponseCodes2)code;
		[Abstract]
		[Export("BRAMETOConnect_OnConnectError:")]
		void BRAMETODevice_ConnectError(ResponseCodes2 code);

		// @required -(void)BRAMETOConnect_OnBluetoothReady;
		[Abstract]
		[Export("BRAMETOConnect_OnBluetoothReady")]
		void BRAMETOConnect_OnBluetoothReady();

		// @required -(void)BRAMETOTransaction_didTransactionStart2;
		[Abstract]
		[Export("BRAMETOTransaction_didTransactionStart2")]
		void BRAMETOTransaction_didTransactionStart2();

		// @required -(void)BRAMETOConnect_OnAttachDeviceName:(NSString * _Nonnull)deviceName;
		[Abstract]
		[Export("BRAMETOConnect_OnAttachDeviceName:")]
		void BRAMETOConnect_OnAttachDeviceName(string deviceName);

		// @required -(void)BRAMETOConnect_OnDetachDeviceName;
		[Abstract]
		[Export("BRAMETOConnect_OnDetachDeviceName")]
		void BRAMETOConnect_OnDetachDeviceName();

		// @required -(void)BRAMETOTransaction_OnTransactionStartError:(ResponseCodes2)responseCode;
		[Abstract]
		[Export("BRAMETOTransaction_OnTransactionStartError:")]
		void BRAMETOTransaction_OnTransactionStartError(ResponseCodes2 responseCode);

		// @required -(void)BRAMETOTransaction_OnTransactionStop;
		[Abstract]
		[Export("BRAMETOTransaction_OnTransactionStop")]
		void BRAMETOTransaction_OnTransactionStop();

		// @required -(void)BRAMETOTransaction_OnTransactionStopError:(ResponseCodes2)responseCode;
		[Abstract]
		[Export("BRAMETOTransaction_OnTransactionStopError:")]
		void BRAMETOTransaction_OnTransactionStopError(ResponseCodes2 responseCode);

		// @required -(void)BRAMETOTransaction_didMsrCardRead:(BRAMETOMsrData * _Nullable)data;
		[Abstract]
		[Export("BRAMETOTransaction_didMsrCardRead:")]
		void BRAMETOTransaction_didMsrCardRead([NullAllowed] BRAMETOMsrData data);

		// @required -(void)BRAMETOTransaction_didEmvCardRead:(BRAMETOEmvData * _Nonnull)data;
		[Abstract]
		[Export("BRAMETOTransaction_didEmvCardRead:")]
		void BRAMETOTransaction_didEmvCardRead(BRAMETOEmvData data);
	}
}
