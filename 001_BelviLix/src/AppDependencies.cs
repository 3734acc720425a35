using System;
using Autofac;
using BelviLix.Common;

namespace BelviLix
{
    /// <summary>
    /// Builds the app's container for a platform host: the app's logger, the host's device info
    /// provider, then the host's own registrations, which win over the defaults.
    /// </summary>
    public static class AppDependencies
    {
        public static void InitializeDependencyInjectionContainer(Func<IDeviceInfoProvider> deviceInfoProvider, Action<ContainerBuilder> externalRegistration)
        {
            DIContainer.Initialize(builder =>
            {
                builder.RegisterType<AppLogger>().As<ILogger>().SingleInstance();
                builder.Register(context => deviceInfoProvider()).As<IDeviceInfoProvider>().SingleInstance();
                externalRegistration?.Invoke(builder);
            });
        }
    }
}
