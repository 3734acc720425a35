/*
 * Binds a second native device controller that connects by device name or by NSUuid instead of
 * through a parameters object. It is set up with BRAMETOSettings2 and adds logging control and an
 * explicit Destroy call. Like the first controller, its calls return nothing and CurrentDevice is
 * setter-only.
 */
#nullable enable

using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using Foundation;
using ObjCRuntime;

namespace VP3300IOSSDK {
	// @interface TBDIDTDeviceController2 : NSObject
	[Register ("TBDIDTDeviceController2", true)]
	public unsafe class TBDIDTDeviceController2 : NSObject {
		/// <summary>
		/// A device is picked either by its name string here or by NSUuid in ConnectWithUUID.
		/// </summary>
		[Export ("connectWithDeviceName:")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void ConnectWithDeviceName (string deviceName)
		{
		}

		[Export ("connectWithUUID:")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void ConnectWithUUID (NSUuid uuid)
		{
		}

		[Export ("destroy")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void Destroy ()
		{
		}

		[Export ("disconnect")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void Disconnect ()
		{
		}

		/// <summary>
		/// The managed name SetEnableLogging differs from the selector loggingEnable:, and the
		/// selector is what the native side matches.
		/// </summary>
		[Export ("loggingEnable:")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void SetEnableLogging (bool enable)
		{
		}

		[Export ("setup:")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void Setup (BRAMETOSettings2 settings)
		{
		}

		/// <summary>
		/// This controller shares BRAMETOStartTransactionParams with the first controller, so one
		/// parameters type serves both.
		/// </summary>
		[Export ("startTransaction:")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void StartTransaction (BRAMETOStartTransactionParams @params)
		{
		}

		[Export ("stopTransaction")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void StopTransaction ()
		{
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual BRAMETODevice CurrentDevice {
			// Like CurrentDevice on the first controller, this property is Strong and setter-only.
			[Export ("setCurrentDevice:", ArgumentSemantic.Strong)]
			[MethodImpl (MethodImplOptions.NoInlining)]
			set {
			}
		}
	}
}
