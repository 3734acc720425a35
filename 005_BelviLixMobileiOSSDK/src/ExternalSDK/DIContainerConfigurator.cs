/*
 * Builds the SDK-mode container. It first registers the mock entry-screen user, the iOS SDK logger
 * and the keyboard configuration. Then come the host's registrations from Configurator.Init, and
 * then the shared SDK registrations.
 */
using System;
using Autofac;
using BelviLix.Common;
using BelviLix.ExternalSDK;

namespace BelviLix.Mobile.iOS.SDK.ExternalSDK
{
    internal static class DIContainerConfigurator
    {
        public static void InitializeDependencyInjectionContainer(Action<ContainerBuilder> externalRegistration)
        {
            DIContainer.Initialize((builder) => {
                // IEntryScreenUser resolves to the SDK's mock, registered here as itself.
                builder.RegisterType<IEntryScreenUserSDKMock>().AsSelf();
                builder.Register<IEntryScreenUserSDKMock>((context) => context.Resolve<IEntryScreenUserSDKMock>()).As<IEntryScreenUser>();
                builder.RegisterType<iOSSDKLogger>().As<BelviLix.Common.ILogger>().SingleInstance();
                builder.RegisterType<PlatformKeyboardConfiguration>().As<IPlatformKeyboardConfiguration>().SingleInstance();
                // Autofac takes a service's last registration as its default. So if the shared
                // configurator on the next line registers a service the host also registers, its
                // version wins.
                externalRegistration?.Invoke(builder);
                Mobile.SDK.Common.ExternalSDK.DIContainerConfigurator.InitializeDependencyInjectionContainer(builder);
            });
        }
    }
}
