/*
 * Gives managed code a base class for the TBDIDTDeviceCallback2 protocol: subclass it and override
 * the callbacks for attach and detach, Bluetooth readiness, connection state and errors,
 * transaction start and stop, and card reads. Each method is tied to its native selector by
 * Export, so the native side finds overrides by selector, not by managed name. Card reads deliver
 * either a BRAMETOEmvData or a BRAMETOMsrData object.
 */
#nullable enable

using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using Foundation;
using ObjCRuntime;

namespace VP3300IOSSDK {
	// @protocol TBDIDTDeviceCallback2 <NSObject>
	[Model]
	[Protocol]
	[Register ("ApiDefinition__VP3300IOSSDK_TBDIDTDeviceCallback2", false)]
	public abstract class TBDIDTDeviceCallback2 : NSObject, ITBDIDTDeviceCallback2 {
		[Export ("BRAMETOConnect_OnAttachDeviceName:")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public unsafe virtual void BRAMETOConnect_OnAttachDeviceName (string deviceName)
		{
		}

		[Export ("BRAMETOConnect_OnBluetoothReady")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public unsafe virtual void BRAMETOConnect_OnBluetoothReady ()
		{
		}

		[Export ("BRAMETOConnect_OnDetachDeviceName")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public unsafe virtual void BRAMETOConnect_OnDetachDeviceName ()
		{
		}

		/// <summary>
		/// The managed name BRAMETODevice_ConnectError differs from the selector
		/// BRAMETOConnect_OnConnectError:, so match native calls by this selector, not by the
		/// method name.
		/// </summary>
		[Export ("BRAMETOConnect_OnConnectError:")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public unsafe virtual void BRAMETODevice_ConnectError (ResponseCodes2 code)
		{
		}

		/// <summary>
		/// The trailing 2 belongs to the native selector name and must be kept when the method is
		/// renamed.
		/// </summary>
		[Export ("BRAMETODevice_OnConnectionResponse2:")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public unsafe virtual void BRAMETODevice_OnConnectionResponse2 (BRAMETOConnectionState2 state)
		{
		}

		[Export ("BRAMETOTransaction_OnTransactionStartError:")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public unsafe virtual void BRAMETOTransaction_OnTransactionStartError (ResponseCodes2 responseCode)
		{
		}

		[Export ("BRAMETOTransaction_OnTransactionStop")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public unsafe virtual void BRAMETOTransaction_OnTransactionStop ()
		{
		}

		[Export ("BRAMETOTransaction_OnTransactionStopError:")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public unsafe virtual void BRAMETOTransaction_OnTransactionStopError (ResponseCodes2 responseCode)
		{
		}

		[Export ("BRAMETOTransaction_didEmvCardRead:")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public unsafe virtual void BRAMETOTransaction_didEmvCardRead (BRAMETOEmvData data)
		{
		}

		/// <summary>
		/// The data argument is the setter-only BRAMETOMsrData record.
		/// </summary>
		[Export ("BRAMETOTransaction_didMsrCardRead:")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public unsafe virtual void BRAMETOTransaction_didMsrCardRead (BRAMETOMsrData data)
		{
		}

		[Export ("BRAMETOTransaction_didTransactionStart2")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public unsafe virtual void BRAMETOTransaction_didTransactionStart2 ()
		{
		}
	} /* class TBDIDTDeviceCallback2 */
}
