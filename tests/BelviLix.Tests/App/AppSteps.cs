using System;
using System.IO;
using System.Linq;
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
            SecureStorage.FilePath = Path.Combine(Path.GetTempPath(), "belvilix-app-test-" + Guid.NewGuid() + ".json");
            foreach (var field in typeof(_SideMenuDIResolver).GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static))
                field.SetValue(null, null);
            var app = BelvilixApplicationProvider.Create();
            Forms.LoadApplication(app);
            return app;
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
