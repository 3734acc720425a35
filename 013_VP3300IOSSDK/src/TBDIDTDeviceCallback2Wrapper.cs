/*
 * Declares the TBDIDTDeviceCallback2 protocol as a managed interface and supplies the wrapper
 * class the runtime uses when a native object conforming to the protocol has no managed class of
 * its own. The Protocol attribute links the two through WrapperType. Every interface member
 * carries RequiredMember, so an implementer provides all eleven callbacks. The wrapper lists the
 * same eleven selectors in a different order, which does not matter because calls are matched by
 * selector string.
 */
#nullable enable

using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using Foundation;
using ObjCRuntime;

namespace VP3300IOSSDK {
	// @protocol TBDIDTDeviceCallback2 <NSObject>
	[Register ("TBDIDTDeviceCallback2", true)]
	[Protocol (
		Name = "TBDIDTDeviceCallback2",
		WrapperType = typeof (TBDIDTDeviceCallback2Wrapper))]
	public interface ITBDIDTDeviceCallback2 : INativeObject {
		/// <summary>
		/// RequiredMember records that the native protocol declares this method required; C#
		/// already forces every implementer of the interface to provide it.
		/// </summary>
		[RequiredMember]
		[Export ("BRAMETOConnect_OnAttachDeviceName:")]
		void BRAMETOConnect_OnAttachDeviceName (string deviceName);

		[RequiredMember]
		[Export ("BRAMETOConnect_OnBluetoothReady")]
		void BRAMETOConnect_OnBluetoothReady ();

		[RequiredMember]
		[Export ("BRAMETOConnect_OnDetachDeviceName")]
		void BRAMETOConnect_OnDetachDeviceName ();

		/// <summary>
		/// This member has the same name and selector mismatch as in the model class: the managed
		/// name is BRAMETODevice_ConnectError, the native selector is
		/// BRAMETOConnect_OnConnectError:.
		/// </summary>
		[RequiredMember]
		[Export ("BRAMETOConnect_OnConnectError:")]
		void BRAMETODevice_ConnectError (ResponseCodes2 code);

		[RequiredMember]
		[Export ("BRAMETODevice_OnConnectionResponse2:")]
		void BRAMETODevice_OnConnectionResponse2 (BRAMETOConnectionState2 state);

		[RequiredMember]
		[Export ("BRAMETOTransaction_OnTransactionStartError:")]
		void BRAMETOTransaction_OnTransactionStartError (ResponseCodes2 responseCode);

		[RequiredMember]
		[Export ("BRAMETOTransaction_OnTransactionStop")]
		void BRAMETOTransaction_OnTransactionStop ();

		[RequiredMember]
		[Export ("BRAMETOTransaction_OnTransactionStopError:")]
		void BRAMETOTransaction_OnTransactionStopError (ResponseCodes2 responseCode);

		[RequiredMember]
		[Export ("BRAMETOTransaction_didEmvCardRead:")]
		void BRAMETOTransaction_didEmvCardRead (BRAMETOEmvData data);

		[RequiredMember]
		[Export ("BRAMETOTransaction_didMsrCardRead:")]
		void BRAMETOTransaction_didMsrCardRead (BRAMETOMsrData data);

		[RequiredMember]
		[Export ("BRAMETOTransaction_didTransactionStart2")]
		void BRAMETOTransaction_didTransactionStart2 ();
	}


	/// <summary>
	/// The class is internal and sealed, so code outside this assembly reaches a wrapped native
	/// object only through ITBDIDTDeviceCallback2.
	/// </summary>
	internal sealed class TBDIDTDeviceCallback2Wrapper : BaseWrapper, ITBDIDTDeviceCallback2 {

		/// <summary>
		/// Preserve with Conditional set to true keeps this constructor whenever the linker keeps
		/// the wrapper type, because the runtime looks it up by reflection. The owns flag tells
		/// BaseWrapper whether this wrapper holds its own reference to the native handle.
		/// </summary>
		[Preserve (Conditional = true)]
		public TBDIDTDeviceCallback2Wrapper (NativeHandle handle, bool owns) :
			base (handle, owns) {}

		/// <summary>
		/// Each wrapper method is matched to its interface member through the selector in Export,
		/// so every selector here must equal the interface's exactly, while method order is free.
		/// </summary>
		[Export ("BRAMETODevice_OnConnectionResponse2:")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public unsafe void BRAMETODevice_OnConnectionResponse2 (BRAMETOConnectionState2 state)
		{
		}

		[Export ("BRAMETOConnect_OnConnectError:")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public unsafe void BRAMETODevice_ConnectError (ResponseCodes2 code)
		{
		}

		[Export ("BRAMETOConnect_OnBluetoothReady")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public unsafe void BRAMETOConnect_OnBluetoothReady ()
		{
		}

		[Export ("BRAMETOTransaction_didTransactionStart2")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public unsafe void BRAMETOTransaction_didTransactionStart2 ()
		{
		}

		[Export ("BRAMETOConnect_OnAttachDeviceName:")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public unsafe void BRAMETOConnect_OnAttachDeviceName (string deviceName)
		{
		}

		[Export ("BRAMETOConnect_OnDetachDeviceName")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public unsafe void BRAMETOConnect_OnDetachDeviceName ()
		{
		}

		[Export ("BRAMETOTransaction_OnTransactionStartError:")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public unsafe void BRAMETOTransaction_OnTransactionStartError (ResponseCodes2 responseCode)
		{
		}

		[Export ("BRAMETOTransaction_OnTransactionStop")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public unsafe void BRAMETOTransaction_OnTransactionStop ()
		{
		}

		[Export ("BRAMETOTransaction_OnTransactionStopError:")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public unsafe void BRAMETOTransaction_OnTransactionStopError (ResponseCodes2 responseCode)
		{
		}

		[Export ("BRAMETOTransaction_didMsrCardRead:")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public unsafe void BRAMETOTransaction_didMsrCardRead (BRAMETOMsrData data)
		{
		}

		[Export ("BRAMETOTransaction_didEmvCardRead:")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public unsafe void BRAMETOTransaction_didEmvCardRead (BRAMETOEmvData data)
		{
		}

	} /* class TBDIDTDeviceCallback2Wrapper */
}
