/*
 * Exercises the fast deep link end to end. OpenFastLink registers one VP3300ReaderStandIn as both
 * reader services, builds the container with DeepLinkFastApp as a single instance, loads the app
 * into Forms and hands it the link. The tests then poll for the swipe page and the connected
 * reader, swipe a card, answer the one alert, and check the processed popup and the success URL
 * opened through Launcher. The chained-link test also checks each charge in the server's report.
 * The other tests cover links refused on DeepLinkErrorPage, and check that a replaced swipe screen
 * no longer listens to the reader manager.
 */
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
        /// <summary>
        /// The Bluetooth name that is placed on the reader and carried in the links, so the app
        /// looks for this device.
        /// </summary>
        const string Reader = "IDTECH-VP3300-5001";

        static DeepLinkFastApp OpenFastLink(string link, VP3300ReaderStandIn reader)
        {
            _ = ServerStandIn.Url;
            // Each opening gets its own secure-storage file, so no session stored by an earlier
            // test is read.
            SecureStorage.FilePath = Path.Combine(Path.GetTempPath(), "belvilix-fast-test-" + Guid.NewGuid() + ".json");
            // One object is registered for both interfaces, so the scan and the connection see the
            // same reader and its placed device.
            DependencyService.RegisterSingleton<IVP3300BluetoothDirectService>(reader);
            DependencyService.RegisterSingleton<IVP3300BluetoothScanner>(reader);
            // The callback adds DeepLinkFastApp, built from six container services. SingleInstance
            // with the As<IApp> and As<IEntryScreenUser> registrations makes the resolve below and
            // those interfaces all return one app object.
            DIContainerConfigurator.InitializeDependencyInjectionContainer(builder =>
                builder.Register(c => new DeepLinkFastApp(c.Resolve<ILogger>(), c.Resolve<IPageResolver>(), c.Resolve<IVP3300Manager>(),
                        c.Resolve<IDeepLinkFastTimeoutProvider>(), c.Resolve<IFirstDeviceBondService>(), c.Resolve<IDeepLinkFastKickstarter>()))
                    .AsSelf().As<IApp>().As<IEntryScreenUser>().SingleInstance());
            var app = DIContainer.Instance.Resolve<DeepLinkFastApp>();
            Forms.LoadApplication(app);
            // Handing the link starts the flow, and the method returns without waiting for any
            // screen, so callers poll with WaitFor.
            app.OpenAppLinkRequestReceived(new Uri(link));
            return app;
        }

        /// <summary>
        /// Returns the navigation page's current page, or the main page itself when it is not a
        /// NavigationPage or has no current page.
        /// </summary>
        static Page Shown(Application app) => (app.MainPage as NavigationPage)?.CurrentPage ?? app.MainPage;

        /// <summary>On the link's screen, with its reader connected, a Visa swiped, its one prompt answered and its result closed: the reference number.</summary>
        static async Task<string> SwipeAndClose(DeepLinkFastApp app, VP3300ReaderStandIn reader, string readerName, string amount, string successUrl)
        {
            // All three conditions must hold before swiping: the swipe page is shown, the named
            // reader is connected, and the card reader's session is busy.
            Assert.True(await WaitFor(() => Shown(app) is NewSwipePage && reader.CurrentBLEDevice == readerName && DIContainer.Instance.Resolve<CardReader>().Session.IsBusy));
            // The alert count is taken before the swipe, so only the prompt that this swipe raises
            // is counted.
            var alerts = Forms.Alerts.Count;
            reader.Swipe("%B4111111111111111^HOLDER/TEST^3012101?;4111111111111111=3012101?");
            Assert.True(await WaitFor(() => Forms.Alerts.Count > alerts));
            // The extra half second gives a second prompt time to appear before the count is
            // checked.
            await Task.Delay(500);
            Assert.Equal(alerts + 1, Forms.Alerts.Count); // one prompt: a screen that is gone takes no card
            // Answering the prompt with true lets the transaction go on to the processed popup.
            Forms.Alerts.Last().SetResult(true);
            Assert.True(await WaitFor(() => app.MainPage.Navigation.ModalStack.LastOrDefault() is TransactionProcessedPopup));
            var processed = Assert.IsType<DeepLinkFastTransactionProcessedViewModel>(app.MainPage.Navigation.ModalStack.Last().BindingContext);
            Assert.Equal(amount, processed.AuthorizedAmount);
            processed.CloseTransactionProcessedPopup.Execute(null);
            // Launcher.Opened keeps every URL opened so far, so the match needs both the link's
            // success URL prefix and this transaction's reference number.
            Assert.True(await WaitFor(() => Launcher.Opened.Any(u => u.StartsWith(successUrl) && u.Contains(processed.ReferenceNumber))));
            return processed.ReferenceNumber;
        }

        [Fact]
        public async Task FastLinksOneAfterTheOtherAreEachChargedOnTheirReaderUnderTheirKeyAndReturnToTheirRedirectUrl()
        {
            var reader = new VP3300ReaderStandIn();
            reader.Place(Reader);
            // An amount_token of 6.40 is expected back in the popup as $6.40.
            var app = OpenFastLink($"belvilix://transaction?apiKey=seedkey_1&amount_token=6.40&success_url=https://caller.example/paid&bluetoothName={Reader}&deviceType=VP3300&triggerType=START-TRANSACTION", reader);
            var first = await SwipeAndClose(app, reader, Reader, "$6.40", "https://caller.example/paid");

            // The running app is handed the next link, for another reader.
            reader.Place("IDTECH-VP3300-0042");
            // The second link goes to the same running app with a different key, amount, redirect
            // and reader name.
            app.OpenAppLinkRequestReceived(new Uri("belvilix://transaction?apiKey=seedkey_2&amount_token=73.05&success_url=https://till.example/second&bluetoothName=IDTECH-VP3300-0042&deviceType=VP3300&triggerType=START-TRANSACTION"));
            var second = await SwipeAndClose(app, reader, "IDTECH-VP3300-0042", "$73.05", "https://till.example/second");

            using var client = new System.Net.Http.HttpClient();
            // Report fetches the gateway's transaction report for a key and reference number from
            // the server, and Result waits synchronously for the body.
            string Report(string key, string refNum) => client.GetStringAsync(ServerStandIn.Url + "x1.payments.example/gateway?xCommand=report:transaction&xKey=" + key + "&xRefNum=" + refNum).Result;
            // Each charge must be recorded under the key that its own link carried.
            Assert.Contains("6.40", Report("seedkey_1", first));
            Assert.Contains("73.05", Report("seedkey_2", second));
        }

        [Fact]
        public async Task AFastLinkWithoutItsAmountIsRefusedOnItsErrorScreenAndConnectsNoReader()
        {
            var reader = new VP3300ReaderStandIn();
            reader.Place(Reader);
            // The link has no amount_token, so the app must show the error screen with the message
            // below and never connect the reader.
            var app = OpenFastLink($"belvilix://transaction?apiKey=seedkey_1&success_url=https://caller.example/paid&bluetoothName={Reader}&deviceType=VP3300", reader);

            Assert.True(await WaitFor(() => Shown(app) is DeepLinkErrorPage));
            Assert.Equal("amount token is missing or not a positive amount.", ((DeepLinkErrorViewModel)Shown(app).BindingContext).Message);
            Assert.False(reader.IsConnected);
        }

        [Fact]
        public async Task ALinkThatCannotBeReadShowsWhyOnTheErrorScreen()
        {
            // This link lacks both amount_token and deviceType, and no device is placed on the
            // reader.
            var app = OpenFastLink($"belvilix://transaction?apiKey=seedkey_1&success_url=https://caller.example/paid&bluetoothName={Reader}", new VP3300ReaderStandIn());
            Assert.True(await WaitFor(() => Shown(app) is DeepLinkErrorPage));

            // A relative Uri raises the standard .NET message about relative URIs, and it must
            // replace the earlier message on the error screen.
            app.OpenAppLinkRequestReceived(new Uri("transaction?apiKey=seedkey_1&amount_token=6.40&success_url=https://caller.example/paid", UriKind.Relative));

            Assert.True(await WaitFor(() => ((DeepLinkErrorViewModel)Shown(app).BindingContext).Message == "This operation is not supported for a relative URI."));
        }

        [Fact]
        public async Task AFastLinkScreenLeftForTheNextLinkHearsNoMoreOfTheReader()
        {
            BelviLixApp.Instance = false; // a fresh process: no swipe screen of an earlier test's app
            var reader = new VP3300ReaderStandIn();
            reader.Place(Reader);
            var app = OpenFastLink($"belvilix://transaction?apiKey=seedkey_1&amount_token=6.40&success_url=https://caller.example/paid&bluetoothName={Reader}&deviceType=VP3300&triggerType=START-TRANSACTION", reader);
            Assert.True(await WaitFor(() => Shown(app) is NewSwipePage && reader.CurrentBLEDevice == Reader));
            // Keeps the first swipe screen's view model, to check later that the manager no longer
            // calls it.
            var first = Shown(app).BindingContext;

            reader.Place("IDTECH-VP3300-0042");
            app.OpenAppLinkRequestReceived(new Uri("belvilix://transaction?apiKey=seedkey_2&amount_token=73.05&success_url=https://till.example/second&bluetoothName=IDTECH-VP3300-0042&deviceType=VP3300&triggerType=START-TRANSACTION"));
            // A different binding context shows that a new view model replaced the first one.
            Assert.True(await WaitFor(() => Shown(app) is NewSwipePage && Shown(app).BindingContext != first && reader.CurrentBLEDevice == "IDTECH-VP3300-0042"));

            // The app-wide reader manager's message handlers: none is the screen that is gone.
            var manager = DIContainer.Instance.Resolve<IVP3300Manager>();
            // Reads, by reflection, the manager's non-public instance field named like OnMessage,
            // the delegate that holds the subscribers.
            var onMessage = (Delegate)manager.GetType().GetField(nameof(IVP3300Manager.OnMessage), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(manager);
            // No handler may target the first screen's view model, because that screen must have
            // unsubscribed when it was replaced.
            Assert.DoesNotContain(onMessage.GetInvocationList(), handler => handler.Target == first);
        }
    }
}
