using System;
using System.IO;
using System.Diagnostics.Metrics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BelviLix.Mobile.iOS.SDK.Application;
using BelviLix.Tests.Core;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace BelviLix.Tests.App
{
    /// <summary>
    /// The app as the iOS host starts it (BelvilixApplicationProvider.Create), against the server
    /// stand-in, and the steps the app tests take on it.
    /// </summary>
    internal static class AppSteps
    {
        public const string Merchant = "merchant@belvilix.test";

        /// <summary>
        /// A host start is a new process: a fresh secure storage (no stored session), and no side
        /// menu kept from an earlier start (statics, over that start's container and open scope).
        /// </summary>
        public static BelvilixApplication StartApp()
        {
            _ = ServerStandIn.Url;
            WaitUntilSettled();
            SecureStorage.FilePath = Path.Combine(Path.GetTempPath(), "belvilix-app-test-" + Guid.NewGuid() + ".json");
            foreach (var field in typeof(_SideMenuDIResolver).GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static))
                field.SetValue(null, null);
            var app = BelvilixApplicationProvider.Create();
            Forms.LoadApplication(app);
            return app;
        }

        /// <summary>
        /// One process holds every test's app: a new start waits until the last one has settled (no
        /// HTTP request in flight, no queued work), so none of its screens' work lands on the new app;
        /// a step waits so for a screen's own loading, as a user waits for the screen.
        /// </summary>
        public static void WaitUntilSettled()
        {
            for (int quiet = 0, i = 0; quiet < 4 && i < 400; i++)
            {
                Thread.Sleep(25);
                quiet = Interlocked.Read(ref activeRequests) == 0 && ThreadPool.PendingWorkItemCount == 0 ? quiet + 1 : 0;
            }
        }

        private static long activeRequests;
        private static readonly MeterListener requests = ListenToRequests();

        private static MeterListener ListenToRequests()
        {
            var listener = new MeterListener();
            listener.InstrumentPublished = (instrument, l) =>
            {
                if (instrument.Meter.Name == "System.Net.Http" && instrument.Name == "http.client.active_requests")
                    l.EnableMeasurementEvents(instrument);
            };
            listener.SetMeasurementEventCallback<long>((_, value, _, _) => Interlocked.Add(ref activeRequests, value));
            listener.Start();
            return listener;
        }

        public static LoginViewModel ShownLogin(Application app) => Assert.IsType<LoginPage>(((CKNavigationPage)app.MainPage).CurrentPage).ViewModel;

        public static void Type(Command<TextChangedEventArgs> command, string text) => command.Execute(new TextChangedEventArgs(null, text));

        public static async Task<bool> WaitFor(Func<bool> condition)
        {
            for (var i = 0; i < 600 && !condition(); i++)
                await Task.Delay(50);
            return condition();
        }

        /// <summary>Starts the app and signs in on its log-in page; does not wait for the answer.</summary>
        public static BelvilixApplication SignIn(string email, bool rememberMe = false)
        {
            var app = StartApp();
            var login = ShownLogin(app);
            if (rememberMe)
                login.ToggleRememberMeCommand.Execute(null);
            Type(login.EmailTextChangedCommand, email);
            Type(login.PasswordTextChangedCommand, "Passw0rd!");
            login.LoginCommand.Execute(null);
            return app;
        }

        /// <summary>Signed in as the seed merchant, on the root screen.</summary>
        public static async Task<BelvilixApplication> SignedIn()
        {
            var app = SignIn(Merchant);
            Assert.True(await WaitFor(() => app.MainPage is CKMasterDetailsPage));
            return app;
        }

        public static CKNavigationPage Detail(Application app) => (CKNavigationPage)((CKMasterDetailsPage)app.MainPage).Detail;

        public static Page TopModal(Application app) => (app.MainPage as CKMasterDetailsPage)?.Detail.Navigation.ModalStack.LastOrDefault()
            ?? app.MainPage.Navigation.ModalStack.LastOrDefault()
            ?? (app.MainPage as NavigationPage)?.CurrentPage.Navigation.ModalStack.LastOrDefault();
    }
}
