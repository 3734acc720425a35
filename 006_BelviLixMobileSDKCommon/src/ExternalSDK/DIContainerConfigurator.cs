using Autofac;
using BelviLix.Common;
using BelviLix.Mobile.Common;

namespace BelviLix.Mobile.SDK.Common.ExternalSDK
{
    public class DIContainerConfigurator
    {
        /// <summary>
        /// Registers the lifecycle service once, so every ISDKLifecycle resolve returns the same
        /// instance.
        /// </summary>
        public static void InitializeDependencyInjectionContainer(ContainerBuilder builder)
        {
            // SingleInstance means a single shared object for the container's lifetime.
            builder.RegisterType<SDKLifecycle>().As<ISDKLifecycle>().SingleInstance();
            // The lifecycle of the SDK's own interface (BelvilixSDKUI).
            UI.ExternalSDK.DIContainerConfigurator.InitializeDependencyInjectionContainer(builder);
            // The custom UI over the card reader; the facade gives each its scan callback.
            builder.RegisterType<BelviLix.SDK.Common.CustomUI.CustomUIManager>().As<ICustomUIManageriOS>();
        }
    }
}
