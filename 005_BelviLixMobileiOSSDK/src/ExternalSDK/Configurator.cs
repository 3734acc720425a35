using System;
using Autofac;
using BelviLix.Common;
using BelviLix.Mobile.Common;
using BelviLix.Mobile.iOS.SDK.ExternalSDK;
using Xamarin.Forms;

namespace BelviLix.Mobile.iOS.SDK.ExternalSDK
{
    /// <summary>
    /// Configurator used for initializing SDK and register types specific for ios platform.
    /// Configurator should be initialized in AppDelegate's CreatingApplication method.
    /// Initialization of SDK requires SoftwareName, SoftwareVersion and Version.
    /// SoftwareName, SoftwareVersion, Version would be provided by the vendor who is using Belvilix Payments SDK.
    /// </summary>
    public static class Configurator
    {
        /// <summary>
        /// Initialize SDK with vendors information: SoftwareName, SoftwareVersion and Belvilix Version.
        /// </summary>
        /// <param name="xSoftwareName">Software name provided by vendor who is using Belvilix Payments.</param>
        /// <param name="xSoftwareVersion">Software version provided by vendor who is using Belvilix Payments.</param>
        /// <param name="xVersion">Version in which client would like to use Belvilix Payments.</param>
        /// <param name="provideImageProvider">Function which provides vendors functionality fo resolving images.</param>
        /// <param name="sdkCallback">Function which provides ISDKTransactionCallback service when predtransaction and payment transaction endes.</param>
        /// <param name="sdkCardReaderCallback">Function which provides ISDKCardReaderCallback service when card reader registerred and changed.</param>
        public static void Init(string xSoftwareName,
                                string xSoftwareVersion,
                                string xVersion,
                                Func<IOSSDKImageProvider> provideImageProvider,
                                Func<ISDKTransactionCallback> sdkCallback,
                                Func<ISDKCardReaderCallback> sdkCardReaderCallback)
        {    
            // Vendor identity is stored before the container is built, so services resolved later
            // read the configured name and versions.
            SDKConfiguration.Instance.ConfigureWith(softwareVersion: new SoftwareVersion(xSoftwareVersion),
                                                    version: new BelviLix.Common.Version(xVersion),
                                                    softwareName: new SoftwareName(xSoftwareName));

            // The guard lets a host app that has already started Xamarin.Forms call Init without
            // initializing it a second time.
            if (!Forms.IsInitialized)
            {
               Forms.Init();
            }

            // ApplicationSettings reads the SDK's version from the device-info provider in DependencyService.
            DependencyService.Register<IDeviceInfoProvider, iOSAppDeviceInforProvider>();

            // The three factories run inside the registration callback, so each is invoked once
            // when the container is built, not when Init is called.
            DIContainerConfigurator.InitializeDependencyInjectionContainer(builder => {

                var imageProvider = provideImageProvider();
                // The returned instance is registered as is. Every later resolve of
                // IOSSDKImageProvider gets this one object.
                builder.RegisterInstance(imageProvider).As<IOSSDKImageProvider>().SingleInstance();

                var sdkTransactionCallback = sdkCallback.Invoke();
                // Transaction and card-reader callbacks are singletons too: the vendor object
                // returned here receives every notification.
                builder.RegisterInstance(sdkTransactionCallback).As<ISDKTransactionCallback>().SingleInstance();

                var sdkCardReaderTransactionCallback = sdkCardReaderCallback.Invoke();
                builder.RegisterInstance(sdkCardReaderTransactionCallback).As<ISDKCardReaderCallback>().SingleInstance();
            });
        }
    }
}
