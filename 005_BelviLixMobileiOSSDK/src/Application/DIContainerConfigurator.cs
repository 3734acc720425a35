using System;
using Autofac;
using BelviLix.Common;
using BelviLix.Mobile.Common;
using BelviLix.Mobile.iOS.SDK.ExternalSDK;
using BelviLix.Mobile.SDK.Common;
using Xamarin.Forms;

namespace BelviLix.Mobile.iOS.SDK.Application
{
    public static class DIContainerConfigurator
    {
        /// <summary>
        /// The iOS app's container; a host's own registrations (externalRegistration: the app a link
        /// opens, DeepLinkFastApp) come last and win.
        /// </summary>
        public static void InitializeDependencyInjectionContainer(Action<ContainerBuilder> externalRegistration = null)
        {
            DIContainer.Initialize((builder) => {
                // This logger is later overridden by the AppLogger registration at the end, which
                // becomes the default ILogger.
                builder.RegisterType<iOSAppLogger>().As<ILogger>().SingleInstance();

                builder.Register((context) => {

                    var entryScreenResolver = context.Resolve<IEntryScreenResolver>();
                    // The resolver is resolved eagerly, so the Lazy wrapper only delays access,
                    // not construction.
                    var lazyEntryScreenResolver = new Lazy<IEntryScreenResolver>(() => entryScreenResolver);

                    var pageResolver = context.Resolve<IPageResolver>();
                    var cardReaderManager = context.Resolve<ICardReaderManager>();
                    var logger = context.Resolve<ILogger>();

                    var belvilixApplication = new BelvilixApplication(lazyEntryScreenResolver,
                                                                      pageResolver,
                                                                      cardReaderManager,
                                                                      logger);
                    return belvilixApplication;
                }).As<BelvilixApplication>().SingleInstance();

                // IApp and IEntryScreenUser forward to the BelvilixApplication singleton, so all
                // three resolve to the same object.
                builder.Register((context) => context.Resolve<BelvilixApplication>()).As<IApp>();
                
                builder.Register<BelvilixApplication>((context) => context.Resolve<BelvilixApplication>()).As<IEntryScreenUser>();

                // Back and Cancel on the app's screens and each page's disappearance reach it.
                builder.RegisterType<iOSAppLifecycle>().As<ISDKLifecycle>().SingleInstance();

                builder.RegisterType<PlatformKeyboardConfiguration>().As<IPlatformKeyboardConfiguration>().SingleInstance();
                
                builder.RegisterInstance(new iOSAppImageProvider()).As<IOSSDKImageProvider>().SingleInstance();
                // Resolved on each request from the current MainPage. Under a CKMasterDetailsPage
                // the Detail page is used, otherwise MainPage itself. Either cast throws if the
                // page does not implement INavigationPage.
                builder.Register<INavigationPage>((c) =>
                {
                    var mainPage = Xamarin.Forms.Application.Current.MainPage as CKMasterDetailsPage;
                    if (mainPage != null)
                    {
                        return (INavigationPage)mainPage.Detail;
                    }
                    return (INavigationPage)Xamarin.Forms.Application.Current.MainPage;
                }).As<INavigationPage>();


                // Requires Application.Current.MainPage to be set and to implement
                // INavigationEventProvider when resolved.
                builder.Register<INavigationEventProvider>((c) => (INavigationEventProvider)Xamarin.Forms.Application.Current.MainPage).As<INavigationEventProvider>();
                builder.RegisterType<AppLogger>().As<ILogger>().SingleInstance();

                // The platform's Bluetooth bonding with the reader (the fast link's kickstarter, the pairing view models).
                builder.RegisterType<iOSFirstDeviceBondService>().As<IFirstDeviceBondService>().SingleInstance();
                // Whether Bluetooth is on (the reader popup's connect).
                builder.RegisterType<IOSBluetoothServices>().As<IBluetoothServices>().SingleInstance();

                externalRegistration?.Invoke(builder);

            });
        }    
    }
}
