/*
 * Builds the dependency container for SDK use. The host supplies factories for the image provider,
 * version supplier, callbacks and iOS services, and each factory becomes a singleton. The iOS
 * service factory, file manager, device handler manager, SDK core and the entry-screen mock are
 * registered as singletons by type. The device-info factory goes to the shared AppDependencies
 * setup and is not registered here.
 */
using System;
using System.Runtime.CompilerServices;
using Autofac;
using BelviLix.ExternalSDK;
using BelviLix.Common;
using BelviLix.Mobile.Common.SDK;
using BelviLix.Mobile.iOS.SDK.Application;

namespace BelviLix.Mobile.iOS.SDK.ExternalSDK
{
	public static class IOSSDKDependencies
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Destroy()
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Init(
			Func<IOSSDKImageProvider> provideImageProvider,
			Func<IVersionSupplier> versionProvider, 
			Func<IDeviceInfoProvider> deviceInfoProvider,
			Func<ISDKTransactionCallback> sdkCallback,
			Func<ISDKCardReaderCallback> sdkCardReaderCallback,
			Func<ISDKBluetoothScanCallback> bluetoothScanCallback,
			Func<ISDKDeviceStatusCallback> deviceStatusCallback,
			Func<ISDKTransactionStatusCallback> transactionStatusCallback,
			Func<SDKiOSServices> iosServices)
		{
			IOSAppDependencies.InitializeDependencyInjectionContainer(deviceInfoProvider, builder =>
			{
				// Each host factory is called lazily, on the first resolve of its interface, and
				// at most once.
				RegisterSingleInstance(ref builder, provideImageProvider);
				RegisterSingleInstance(ref builder, versionProvider);
				RegisterSingleInstance(ref builder, sdkCallback);
				RegisterSingleInstance(ref builder, sdkCardReaderCallback);
				RegisterSingleInstance(ref builder, bluetoothScanCallback);
				RegisterSingleInstance(ref builder, deviceStatusCallback);
				RegisterSingleInstance(ref builder, transactionStatusCallback);
				RegisterSingleInstance(ref builder, iosServices);

				// RegisterType lets Autofac build these classes itself, resolving their
				// constructor parameters from the same container.
				builder.RegisterType<IOSServiceFactory>()
					.As<IIDTechServiceFactory>()
					.SingleInstance();

				builder.RegisterType<IOSAppFileManagerService>()
					.As<IFileManagerService>()
					.SingleInstance();

				builder.RegisterType<SDKDeviceHandlerManager>()
					.As<IDeviceHandlerManager>()
					.SingleInstance();

				builder.RegisterType<SDKCore>()
					.As<ISDKCore>()
					.SingleInstance();

				builder.Register<IEntryScreenUserSDKMock>(context => new EntryScreenUserSDKMock())
					.As<IEntryScreenUserSDKMock>()
				   .SingleInstance();
			});
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void RegisterSingleInstance<T>(ref ContainerBuilder builder, Func<T> provider)
			where T : class
		{
			// The lambda captures provider, and SingleInstance caches its first result for all
			// later resolves of T.
			builder.Register(context => provider())
				.As<T>()
			   .SingleInstance();
		}
	}
}
