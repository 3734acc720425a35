/*
 * Binds a native device controller that managed code drives through void calls. Setup takes a
 * BRAMETOSettings; discovery and connection take a BRAMETOBaseConnectionParams; configuration
 * loads from a BRAMETOConfigData or from XML text. Further calls cover commands, device
 * information, stopping discovery, and transaction start and stop. None of these calls returns a
 * value. The class also carries three methods with BRAMETOConnectionCallback_ selectors, and
 * CurrentDevice is setter-only.
 */
#nullable enable

using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using Foundation;
using ObjCRuntime;

namespace VP3300IOSSDK {
	// @interface TBDIDTDeviceController : NSObject <BRAMETOConnectionCallback>
	[Register ("TBDIDTDeviceController", true)]
	public unsafe class TBDIDTDeviceController : NSObject, ITBDConnectionCallback {
		[Export ("disconnect")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void Disconnect ()
		{
		}

		[Export ("discoverAndConnect:")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void DiscoverAndConnect (BRAMETOBaseConnectionParams paramConnection)
		{
		}

		[Export ("executeCommandAsync:")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void ExecuteCommandAsync (BRAMETOBaseCommand command)
		{
		}

		[Export ("getDeviceInformation")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void GetDeviceInformation ()
		{
		}

		[Export ("loadConfig:")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void LoadConfig (BRAMETOConfigData configData)
		{
		}

		[Export ("loadConfigWithXml:")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void LoadConfigWithXml (string xmlData)
		{
		}

		/// <summary>
		/// Setup receives the BRAMETOSettings holding the timeout and the weak delegate, so the
		/// caller has to keep that delegate alive itself.
		/// </summary>
		[Export ("setup:")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void Setup (BRAMETOSettings settings)
		{
		}

		/// <summary>
		/// The @ escapes the C# keyword params; the single Objective-C argument is the
		/// BRAMETOStartTransactionParams object.
		/// </summary>
		[Export ("startTransaction:")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void StartTransaction (BRAMETOStartTransactionParams @params)
		{
		}

		[Export ("stopDiscovering")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void StopDiscovering ()
		{
		}

		[Export ("stopTransaction")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void StopTransaction ()
		{
		}

		/// <summary>
		/// The device argument has the same BRAMETODevice type as CurrentDevice below.
		/// </summary>
		[Export ("BRAMETOConnectionCallback_didConnectionResult:")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void BRAMETOConnectionCallback_didConnectionResult (BRAMETODevice device)
		{
		}

		[Export ("BRAMETOConnectionCallback_didScanningEnd")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void BRAMETOConnectionCallback_didScanningEnd ()
		{
		}

		[Export ("BRAMETOConnectionCallback_didScanningStart")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void BRAMETOConnectionCallback_didScanningStart ()
		{
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual BRAMETODevice CurrentDevice {
			// Strong means the controller keeps a strong reference to the device it is given; with
			// no getter, managed code cannot read the current device back through this property.
			[Export ("setCurrentDevice:", ArgumentSemantic.Strong)]
			[MethodImpl (MethodImplOptions.NoInlining)]
			set {
			}
		}
	}
}
