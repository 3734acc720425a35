/*
 * Builds the app's dependency container through IOSAppDependencies. It supplies a factory for
 * iOSAppDeviceInforProvider and adds four singleton registrations: the stop-transaction hooks for
 * EMV data, MSR data and disconnect, and the Bluetooth connect timeout.
 */
using System.Runtime.CompilerServices;
using Autofac;
using BelviLix.Common;

namespace BelviLix.Mobile.iOS.SDK.Application
{
	public static class DefaultBelvilixApplicationProvider
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Create() 
		{
			IOSAppDependencies.InitializeDependencyInjectionContainer(
				deviceInfoProvider: () => new iOSAppDeviceInforProvider(),
				externalRegistration: builder =>
				{
					// With SingleInstance, Autofac runs each lambda once, on first resolve, and
					// returns that same object to every later consumer of the interface.
					builder.Register<IIDTechMaybeStopTransactionOnEmvData>(context => new DeepLinkFastVP3300StopTransactionOnEmvData())
						.As<IIDTechMaybeStopTransactionOnEmvData>()
						.SingleInstance();

					builder.Register<IIDTechMaybeStopTransactionOnMSRData>(context => new DeepLinkFastVP3300StopTransactionOnMSRData())
						.As<IIDTechMaybeStopTransactionOnMSRData>()
						.SingleInstance();

					builder.Register<IIDTechMaybeStopTransactionOnDisconnect>(context => new DeepLinkFastVP3300StopTransactionInDisconnect())
						.As<IIDTechMaybeStopTransactionOnDisconnect>()
						.SingleInstance();

					builder.Register<IIDTechMaybeBluetoothConnectTimeout>(context => new IDTechMaybeBluetoothConnectTimeout())
						.As<IIDTechMaybeBluetoothConnectTimeout>()
						.SingleInstance();
				});
		}
	}
}
