using Autofac;
using BelviLix.Common;
using Xamarin.Forms;

namespace BelviLix.Mobile.iOS.SDK.Application
{
    /// <summary>
    /// Creates CardkonxApplication with entry screen flow depending on current state.
    /// </summary>
    public static class BelvilixApplicationProvider
    {
        /// <summary>
        /// Provides application which resolves flow
        /// </summary>
        /// <returns>Application to be used when loading current page depending on current state.</returns>
        public static BelvilixApplication Create()
        {
            // The device-info provider goes into the Xamarin.Forms DependencyService before the
            // Autofac container is built, so it is available to code using either lookup.
            DependencyService.Register<IDeviceInfoProvider, iOSAppDeviceInforProvider>();
            DependencyService.Register<ICommonPlatformService, iOSCommonPlatformService>();
            DependencyService.Register<ICardScannerServiceSDK, iOSCardScannerService2>();
            DIContainerConfigurator.InitializeDependencyInjectionContainer();
            // Resolves the single registered application instance; calling Create again returns
            // the same object only if the container is not rebuilt.
            return DIContainer.Instance.Resolve<BelvilixApplication>();
        }


    }
}
