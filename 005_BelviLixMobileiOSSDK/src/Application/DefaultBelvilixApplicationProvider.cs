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
				deviceInfoProvider: () => new DeviceInfo(),
				externalRegistration: builder =>
				{
					builder.Register<IIDTechMaybeStopTransactionOnEmvData>(context => new IDTechMaybeStopTransactionOnEmvData())
						.As<IIDTechMaybeStopTransactionOnEmvData>()
						.SingleInstance();

					builder.Register<IIDTechMaybeStopTransactionOnMSRData>(context => new IDTechMaybeStopTransactionOnMSRData())
						.As<IIDTechMaybeStopTransactionOnMSRData>()
						.SingleInstance();

					builder.Register<IIDTechMaybeStopTransactionOnDisconnect>(context => new IDTechMaybeStopTransactionOnDisconnect())
						.As<IIDTechMaybeStopTransactionOnDisconnect>()
						.SingleInstance();

					builder.Register<IIDTechMaybeBluetoothConnectTimeout>(context => new IDTechMaybeBluetoothConnectTimeout())
						.As<IIDTechMaybeBluetoothConnectTimeout>()
						.SingleInstance();
				});
		}
	}
}
