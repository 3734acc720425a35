/*
 * Registers the Bluetooth and then the USB custom UI managers with an Autofac container builder.
 */
using Autofac;

namespace BelviLix.Mobile.Common.SDK
{
    public class DIContainerConfigurator 
    {
        public static void InitializeDependencyInjectionContainer(ContainerBuilder builder)
        {
            CustomUIManagerBLE.Register(ref builder);
            CustomUIManagerUSB.Register(ref builder);
        }

    }
}
