using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BelviLix.Common;
using BelviLix.Mobile.iOS.SDK.Application;
using BelviLix.Mobile.SDK.Common;
using BelviLix.Mobile.SDK.Common.UI;
using BelviLix.Tests.Core;
using VP3300Reader;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;
using static BelviLix.Tests.App.AppSteps;

namespace BelviLix.Tests.DeepLink
{
    /// <summary>
    /// Job A30, the fast link: the iOS host, opened by a link, makes DeepLinkFastApp over the iOS
    /// app's container (as host/AppHost does) and hands it the link; the card reader is the VP3300
    /// stand-in, registered as the platform registers its reader library and scan.
    /// </summary>
    [Collection("app")]
    public class DeepLinkFastTests
    {
        const string Reader = "IDTECH-VP3300-5001";

        static DeepLinkFastApp OpenFastLink(string link, VP3300ReaderStandIn reader)
        {
            _ = ServerStandIn.Url;
            SecureStorage.FilePath = Path.Combine(Path.GetTempPath(), "belvilix-fast-test-" + Guid.NewGuid() + ".json");
            DependencyService.RegisterSingleton<IVP3300BluetoothDirectService>(reader);
            DependencyService.RegisterSingleton<IVP3300BluetoothScanner>(reader);
            DIContainerConfigurator.InitializeDependencyInjectionContainer(builder =>
                builder.Register(c => new DeepLinkFastApp(c.Resolve<ILogger>(), c.Resolve<IPageResolver>(), c.Resolve<IVP3300Manager>(),
                        c.Resolve<IDeepLinkFastTimeoutProvider>(), c.Resolve<IFirstDeviceBondService>(), c.Resolve<IDeepLinkFastKickstarter>()))
                    .AsSelf().As<IApp>().As<IEntryScreenUser>().SingleInstance());
            var app = DIContainer.Instance.Resolve<DeepLinkFastApp>();
            Forms.LoadApplication(app);
            app.OpenAppLinkRequestReceived(new Uri(link));
            return app;
        }

        static Page Shown(Application app) => (app.MainPage as NavigationPage)?.CurrentPage ?? app.MainPage;

        [Fact]
        public async Task AFastLinkChargesASwipeOnItsReaderAndReturnsTheResultToItsRedirectUrl()
        {
            var reader = new VP3300ReaderStandIn();
            reader.Place(Reader);
            var app = OpenFastLink($"belvilix://transaction?apiKey=seedkey_1&amount_token=6.40&success_url=https://caller.example/paid&bluetoothName={Reader}&deviceType=VP3300&triggerType=START-TRANSACTION", reader);

            Assert.True(await WaitFor(() => Shown(app) is NewSwipePage));
            Assert.True(await WaitFor(() => reader.IsConnected && DIContainer.Instance.Resolve<CardReader>().Session.IsBusy));
            reader.Swipe("%B4111111111111111^HOLDER/TEST^3012101?;4111111111111111=3012101?");
            Assert.True(await WaitFor(() => Forms.Alerts.Any()));
            Forms.Alerts.Last().SetResult(true);
            Assert.True(await WaitFor(() => app.MainPage.Navigation.ModalStack.LastOrDefault() is TransactionProcessedPopup));
            var processed = Assert.IsType<DeepLinkFastTransactionProcessedViewModel>(app.MainPage.Navigation.ModalStack.Last().BindingContext);
            Assert.Equal("$6.40", processed.AuthorizedAmount);
            Assert.False(string.IsNullOrEmpty(processed.ReferenceNumber));
            processed.CloseTransactionProcessedPopup.Execute(null);
            Assert.True(await WaitFor(() => Launcher.Opened.Any(u => u.StartsWith("https://caller.example/paid") && u.Contains(processed.ReferenceNumber))));
        }

        [Fact]
        public async Task AFastLinkWithoutItsAmountIsRefusedOnItsErrorScreenAndConnectsNoReader()
        {
            var reader = new VP3300ReaderStandIn();
            reader.Place(Reader);
            var app = OpenFastLink($"belvilix://transaction?apiKey=seedkey_1&success_url=https://caller.example/paid&bluetoothName={Reader}&deviceType=VP3300", reader);

            Assert.True(await WaitFor(() => Shown(app) is DeepLinkErrorPage));
            Assert.Equal("amount token is missing or not a positive amount.", ((DeepLinkErrorViewModel)Shown(app).BindingContext).Message);
            Assert.False(reader.IsConnected);
        }
    }
}
