using System;
using Autofac;
using BelviLix.Common;
using BelviLix.ExternalSDK;
using Xamarin.Forms;

namespace BelviLix.Mobile.iOS.SDK.ExternalSDK
{
    internal static class DIContainerConfigurator
    {
        public static void InitializeDependencyInjectionContainer(Action<ContainerBuilder> externalRegistration)
        {
            // Registration order matters in Autofac: for the same service, the last registration
            // wins as the default. The external callback and the shared configurator run after the
            // platform logger and keyboard settings, so they can override them.
            DIContainer.Initialize((builder) => {
                // IEntryScreenUser resolves to the SDK's mock, registered here as itself.
                builder.RegisterType<IEntryScreenUserSDKMock>().AsSelf();
                builder.Register<IEntryScreenUserSDKMock>((context) => context.Resolve<IEntryScreenUserSDKMock>()).As<IEntryScreenUser>();
                builder.RegisterType<iOSSDKLogger>().As<BelviLix.Common.ILogger>().SingleInstance();
                builder.RegisterType<PlatformKeyboardConfiguration>().As<IPlatformKeyboardConfiguration>().SingleInstance();
                // The card reader's library and Bluetooth scan, as the platform registers them in
                // the DependencyService; the custom UI's scan results go to the vendor's app as notifications.
                builder.Register<IVP3300BluetoothDirectService>((context) => DependencyService.Get<IVP3300BluetoothDirectService>());
                builder.Register<IVP3300BluetoothScanner>((context) => DependencyService.Get<IVP3300BluetoothScanner>());
                builder.RegisterType<IxnoVo.BluetoothScanCallback>().As<ISDKBluetoothScanCallback>().SingleInstance();
                externalRegistration?.Invoke(builder);
                Mobile.SDK.Common.ExternalSDK.DIContainerConfigurator.InitializeDependencyInjectionContainer(builder);
            });
        }
    }
}
