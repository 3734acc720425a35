/*
 * Drives the log-in screen through its view model's commands, starting each test from StartApp (a
 * new app loaded into Forms with an empty secure storage) and checking which page or dialog
 * follows. LoginCommand returns before the server answers, so sign-in results are awaited with
 * WaitFor, which polls. The last test builds the container through
 * DefaultBelvilixApplicationProvider and checks what it resolves.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using BelviLix.Mobile.iOS.SDK.Application;
using BelviLix.Tests.Core;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;
using static BelviLix.Tests.App.AppSteps;

namespace BelviLix.Tests.App
{
    /// <summary>
    /// The app's tests share the process's secure storage file, DI container and app with each
    /// other and with the service tests that sign in, so they run alone.
    /// </summary>
    [CollectionDefinition("app", DisableParallelization = true)]
    public class AppCollection { }

    /// <summary>
    /// The app as the iOS host starts it (BelvilixApplicationProvider.Create), against the server
    /// stand-in, with a fresh secure storage (no stored session).
    /// </summary>
    [Collection("app")]
    public class StartAndLoginTests
    {
        [Fact]
        public async Task StartsOnTheLoginPageAndSignsInToTheDashboard()
        {
            var app = StartApp();
            var login = ShownLogin(app);

            Type(login.EmailTextChangedCommand, "merchant@belvilix.test");
            Type(login.PasswordTextChangedCommand, "Passw0rd!");
            login.LoginCommand.Execute(null);

            // WaitFor polls every 50 ms for up to 600 tries, about 30 seconds, and the assert
            // fails if the master-details page never replaces the log-in page.
            Assert.True(await WaitFor(() => app.MainPage is CKMasterDetailsPage));
            var detail = Assert.IsType<CKNavigationPage>(((CKMasterDetailsPage)app.MainPage).Detail);
            Assert.IsType<DashboardPage>(detail.CurrentPage);
        }

        [Fact]
        public async Task AWrongPasswordIsRefusedWithTheServiceMessage()
        {
            var app = StartApp();
            var login = ShownLogin(app);
            // The cast to the concrete UserDialogs exposes its Shown list, which keeps every
            // dialog shown in this process. Counting it first means only entries added after this
            // point belong to this sign-in.
            var dialogs = (UserDialogs)UserDialogs.Instance;
            var shownBefore = dialogs.Shown.Count;

            Type(login.EmailTextChangedCommand, "merchant@belvilix.test");
            Type(login.PasswordTextChangedCommand, "wrong-password");
            login.LoginCommand.Execute(null);

            Assert.True(await WaitFor(() => dialogs.Shown.Count > shownBefore));
            // Shown[shownBefore] is the first dialog added by this sign-in, and the log-in view
            // model must still be the one shown.
            Assert.Equal("Incorrect credentials", dialogs.Shown[shownBefore]);
            Assert.Same(login, ShownLogin(app));
        }

        [Fact]
        public void AnEmptyFieldOrABadEmailKeepsSignInOff()
        {
            var app = StartApp();
            var login = ShownLogin(app);

            Type(login.EmailTextChangedCommand, "merchant@belvilix.test");
            // With only the email typed, the password is still empty, so the command stays
            // disabled.
            Assert.False(login.LoginCommand.CanExecute(null));

            Type(login.PasswordTextChangedCommand, "Passw0rd!");
            // A valid password with an email that stops after the @ also keeps the command
            // disabled.
            Type(login.EmailTextChangedCommand, "merchant@");
            Assert.False(login.LoginCommand.CanExecute(null));

            // Executing the disabled command must not navigate away from the same log-in view
            // model.
            login.LoginCommand.Execute(null);
            Assert.Same(login, ShownLogin(app));
        }

        [Fact]
        public void TheSignInButtonShowsItsWhiteTextAgainOnceBothFieldsAreValid()
        {
            var app = StartApp();
            var page = Assert.IsType<LoginPage>(((CKNavigationPage)app.MainPage).CurrentPage);
            // Descendants walks every logical child, and Single asserts that the page holds
            // exactly one PlaceboButton.
            var button = Descendants(page).OfType<PlaceboButton>().Single();

            Type(page.ViewModel.EmailTextChangedCommand, Merchant);
            Type(page.ViewModel.PasswordTextChangedCommand, "Passw0rd!");

            Assert.True(page.ViewModel.LoginCommand.CanExecute(null));
            Assert.Equal(Color.White, button.TextColor);
        }

        [Fact]
        public void AnEntryCompletedAgainMovesTheFocusToItsNextEntryAgain()
        {
            var next = new CKEntry();
            var entry = new CKEntry { ReturnType = ReturnType.Next, Next = next };
            var focusRequests = 0;
            next.FocusChangeRequested += (s, e) => focusRequests++;

            // Completing twice checks that the second Completed still asks the Next entry for
            // focus. A count of 1 would mean the move happened only the first time.
            entry.InvokeCompleted();
            entry.InvokeCompleted();

            Assert.Equal(2, focusRequests);
        }

        /// <summary>
        /// Recurses through IElementController.LogicalChildren, yielding each child before its own
        /// descendants.
        /// </summary>
        private static IEnumerable<Element> Descendants(Element element) =>
            ((IElementController)element).LogicalChildren.SelectMany(child => Descendants(child).Prepend(child));

        [Fact]
        public void TheDefaultProviderBuildsTheAppsContainer_OnThePlatformsDeviceInfo_AndItsLoginScreenResolves()
        {
            // Reading Url first starts the server and sets BELVILIX_SERVER before the provider
            // builds the container that reads the settings.
            _ = ServerStandIn.Url;
            DefaultBelvilixApplicationProvider.Create();

            Assert.IsType<BelviLix.Mobile.iOS.SDK.iOSAppDeviceInforProvider>(DIContainer.Instance.Resolve<BelviLix.Common.IDeviceInfoProvider>());
            Assert.True(DIContainer.Instance.Resolve<BelviLix.Common.IIDTechMaybeStopTransactionOnEmvData>().StopTransactionOnEmvData);
            Assert.IsType<LoginPage>(DIContainer.Instance.Resolve<IEntryScreenResolver>().ResolveLoginScreen());
        }
    }
}
