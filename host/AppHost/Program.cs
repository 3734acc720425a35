// The iOS host's part, as the AppDelegate does it: the platform's Forms.Init (here the stand-in
// in stubs/Platform), the application from BelvilixApplicationProvider.Create(), made the running
// application (Forms.LoadApplication, as the AppDelegate's LoadApplication). It prints the page
// the app shows: the log-in page, or the root screen when a session is stored. Set BELVILIX_SERVER to the server stand-in first. The card reader is the
// stand-in in stubs/CardReader, registered as the platform registers its reader service.
// Opened by a fast link (its argument), the host runs the fast link's app instead, which no file
// creates: the iOS app's container with DeepLinkFastApp as the app, the app made the running one and
// handed the link (OpenAppLinkRequestReceived). Its reader is the VP3300 stand-in (stubs/VP3300Reader),
// registered as the platform registers its reader library and scan, with the link's reader near.
using System;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BelviLix;
using BelviLix.CardReaderStandIn;
using BelviLix.Common;
using BelviLix.Mobile.iOS.SDK;
using BelviLix.Mobile.iOS.SDK.Application;
using BelviLix.Mobile.SDK.Common;
using BelviLix.Mobile.SDK.Common.UI;
using Xamarin.Forms;

Forms.Init();
if (args.Length > 0)
{
    var link = new Uri(args[0]);
    var reader = new VP3300Reader.VP3300ReaderStandIn();
    var readerName = System.Web.HttpUtility.ParseQueryString(link.Query)["bluetoothName"];
    if (readerName != null)
        reader.Place(readerName);
    DependencyService.RegisterSingleton<IVP3300BluetoothDirectService>(reader);
    DependencyService.RegisterSingleton<IVP3300BluetoothScanner>(reader);
    // The platform's services, as BelvilixApplicationProvider registers them before the container.
    DependencyService.Register<IDeviceInfoProvider, iOSAppDeviceInforProvider>();
    DependencyService.Register<ICommonPlatformService, iOSCommonPlatformService>();
    DependencyService.Register<ICardScannerServiceSDK, iOSCardScannerService2>();
    DIContainerConfigurator.InitializeDependencyInjectionContainer(builder =>
        builder.Register(c => new DeepLinkFastApp(c.Resolve<ILogger>(), c.Resolve<IPageResolver>(), c.Resolve<IVP3300Manager>(),
                c.Resolve<IDeepLinkFastTimeoutProvider>(), c.Resolve<IFirstDeviceBondService>(), c.Resolve<IDeepLinkFastKickstarter>()))
            .AsSelf().As<IApp>().As<IEntryScreenUser>().SingleInstance());
    var fastApp = DIContainer.Instance.Resolve<DeepLinkFastApp>();
    Forms.LoadApplication(fastApp);
    fastApp.OpenAppLinkRequestReceived(link);
    await Task.Delay(3000);
    var fastPage = fastApp.MainPage;
    Console.WriteLine($"{fastPage?.GetType().Name}: {((fastPage as NavigationPage)?.CurrentPage ?? fastPage)?.GetType().Name}");
    return;
}

DependencyService.RegisterSingleton<ICardReaderService>(new CardReaderStandIn());
var app = BelvilixApplicationProvider.Create();
Forms.LoadApplication(app);

var mainPage = app.MainPage;
var navigationPage = (mainPage as CKMasterDetailsPage)?.Detail as NavigationPage ?? mainPage as NavigationPage;
var shown = navigationPage?.CurrentPage ?? mainPage;
Console.WriteLine($"{mainPage?.GetType().Name}: {shown?.GetType().Name}");
