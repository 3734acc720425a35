using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using BelviLix.Common;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using BelviLix.Mobile.iOS.SDK.Application;
using BelviLix.Tests.Core;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;
using static BelviLix.Tests.App.AppSteps;

namespace BelviLix.Tests.Screens
{
    /// <summary>
    /// The account, dashboard, side menu and settings screens as the app shows them: started as
    /// the iOS host starts it, signed in on the log-in page, then through the pages and view models
    /// that PageResolver and the DI give, against the server stand-in.
    /// </summary>
    [Collection("app")]
    public class AccountDashboardSettingsScreenTests
    {
        /// <summary>
        /// The MFA code at log-in: an empty or wrong code is refused, the mailed one opens the
        /// dashboard. Then a session the server has ended (AdminUserGlobalSignOut): the MFA
        /// setup screen's secret code is refused and so is the token refresh, so SetupMFAViewModel
        /// asks for the password again; a wrong one is refused, then the password and the code sign
        /// in again and the secret code is fetched.
        /// </summary>
        [Fact]
        public async Task ExpiredSessionIsConfirmedAgainWithThePasswordThenTheMfaCode()
        {
            // This account has MFA, so log-in pushes a ConfirmCodePage as a modal instead of
            // opening the dashboard.
            var app = SignIn("mfa@belvilix.test");
            Assert.True(await WaitFor(() => TopModal(app) is ConfirmCodePage));
            var confirm = (ConfirmCodeViewModel)TopModal(app).BindingContext;
            // The empty-code error is asserted straight after Execute with no wait, so this check
            // is made before any call to the server.
            confirm.ConfirmationCode = "";
            confirm.ConfirmCodeCommand.Execute(null);
            Assert.Equal("Please enter the code to verify", confirm.ConfirmCodeErrorMessage);
            // A wrong code goes to the server, so the test waits for Loading to clear and the
            // error to show before it sends the right code.
            confirm.ConfirmationCode = "000000";
            confirm.ConfirmCodeCommand.Execute(null);
            Assert.True(await WaitFor(() => !confirm.Loading && confirm.IsConfirmCodeErrorMessageVisible));
            confirm.ConfirmationCode = SentCode("mfa@belvilix.test");
            confirm.ConfirmCodeCommand.Execute(null);
            Assert.True(await WaitFor(() => app.MainPage is CKMasterDetailsPage));
            Assert.IsType<DashboardPage>(Detail(app).CurrentPage);
            // Settings is opened while the session is still valid, so the settings page is the
            // current detail page when the MFA screen is opened from it.
            _SideMenuDIResolver.ResolveMainViewModel().OpenSettingsCommand.Execute(null);
            using (var client = new System.Net.Http.HttpClient())
                (await client.PostAsync(ServerStandIn.Url + "cognito/AdminUserGlobalSignOut", new System.Net.Http.StringContent("{\"Username\":\"mfa@belvilix.test\"}"))).EnsureSuccessStatusCode();

            // Opening the MFA setup screen makes it ask for the secret code with the ended
            // session, and that request is what brings up the password popup.
            var mfa = await Opened<SetupMFAViewModel>(app, ((SettingsPage)Detail(app).CurrentPage).ViewModel.OpenSetupMFACommand);
            Assert.True(await WaitFor(() => TopModal(app) is MFALoginConfirmationPopupPage));
            var popup = (MFALoginConfirmationViewModel)TopModal(app).BindingContext;
            // A wrong password must leave the popup on the password step with its error visible
            // once loading ends.
            popup.Password = "wrong-password";
            popup.ConfirmPasswordCommand.Execute(null);
            Assert.True(await WaitFor(() => !popup.Loading && popup.IsPasswordErrorVisible));
            // The right password moves the popup on to its code step.
            popup.Password = "Passw0rd!";
            popup.ConfirmPasswordCommand.Execute(null);
            Assert.True(await WaitFor(() => popup.IsMFAConfirmationCodeContentVisible));
            // The password step sends a new code, so the newest mail for this address holds it.
            popup.ConfirmCode = SentCode("mfa@belvilix.test");
            popup.ConfirmCodeCommand.Execute(null);
            // A non-empty CodeToSetUp shows that the secret code was fetched with the new session.
            // The assertion after it shows that no modal is left open.
            Assert.True(await WaitFor(() => !string.IsNullOrEmpty(mfa.CodeToSetUp)));
            Assert.Null(TopModal(app));
        }

        /// <summary>
        /// The dashboard's gross revenue for two ranges, from the sales this test makes; the store
        /// (key) chosen in the side menu's DBA dropdown decides whose sales are shown. No other
        /// test sells on the second store's key.
        /// </summary>
        [Fact]
        public async Task DashboardShowsTheChosenStoresSalesOfItsRangeAndLogOutReturnsToLogIn()
        {
            // rememberMe keeps the e-mail, and it is checked on the log-in page after log-out at
            // the end of this test.
            var app = SignIn("merchant@belvilix.test", rememberMe: true);
            Assert.True(await WaitFor(() => app.MainPage is CKMasterDetailsPage));
            // A sale is made on the first store's key before the dashboard loads, so today's
            // transactions include it.
            HistoryBatchCustomerScreenTests.Sell(7.77, null);
            var dashboard = Assert.IsType<DashboardPage>(Detail(app).CurrentPage).ViewModel;
            Assert.True(await WaitFor(() => !dashboard.IsLoading));
            // This reads the total from the gross-revenue view that is bound to the dashboard's
            // current page.
            string SaleTotal() => ((DashboardGrossRevenueViewModel)dashboard.CurrentPage.BindingContext).SaleTotal;
            async Task Show(HistoryDate range)
            {
                // The command takes a list of chosen options. First picks the picker value whose
                // Value equals the range and throws if there is none.
                dashboard.DateOptionSelectedCommand.Execute(new List<BindableOptionsViewItem> { dashboard.DatePickerValues.First(e => Equals(e.Value, range)) });
                // The wait needs both DateFilter equal to the range and loading finished, so an
                // earlier result is not read as this range's result.
                Assert.True(await WaitFor(() => !dashboard.IsLoading && dashboard.DateFilter == range));
            }

            await Show(HistoryDate.Today);
            // Sale is a double, so the match uses a tolerance of 0.001 instead of equality.
            Assert.Contains(dashboard.Transactions, t => Math.Abs(t.Sale - 7.77) < 0.001);

            var menu = _SideMenuDIResolver.ResolveMainViewModel();
            // The DBA dropdown opens a popup page whose view model lists the merchant's stores.
            menu.DBADropdownClickCommand.Execute(null);
            Assert.True(await WaitFor(() => TopModal(app) is DBADropdownPopupPage));
            var stores = menu.SideMenuDropdownViewModel.DropdownViewModel;
            // The store list loads asynchronously. Exactly two stores are expected before one is
            // chosen.
            Assert.True(await WaitFor(() => stores.Companies.Count == 2));
            stores.SelectCompanyItem(stores.Companies.Single(c => c.CompanyName == "Second Store"));
            // The shown company name has to begin with the new store's name, the key check has to
            // be finished and the dashboard reload has to be done before the figures are read.
            Assert.True(await WaitFor(() => menu.CurrentCompanyName.StartsWith("Second Store") && !stores.ValidatingKey && !dashboard.IsLoading));
            // Other tests sell on the second store too: its figures are the first store's no more, and grow by what is sold here.
            Assert.DoesNotContain(dashboard.Transactions, t => Math.Abs(t.Sale - 7.77) < 0.001);
            // Today's sum for the second store is kept as a baseline, and the sale made below is
            // checked against it.
            var secondStoreToday = dashboard.Transactions.Sum(t => t.Sale);
            menu.ContactUsCommand.Execute(null);
            // The launcher used here records the addresses it opens. The newest one has to carry
            // the current store's name, form-encoded so that a space becomes '+'.
            Assert.True(await WaitFor(() => Launcher.Opened.LastOrDefault()?.Contains("Field118=Second+Store") == true));

            // This sale goes on the second store's key because that store is now selected.
            HistoryBatchCustomerScreenTests.Sell(2.5, null);
            await Show(HistoryDate.Yesterday);
            // Yesterday's total has to be zero, formatted as currency in the current culture. For
            // example, 0.0.ToString("C") gives "$0.00" under en-US.
            Assert.Equal(0.0.ToString("C"), SaleTotal());
            await Show(HistoryDate.Today);
            // The new sum has to be the baseline plus 2.5, compared to three decimal places.
            Assert.Equal(secondStoreToday + 2.5, dashboard.Transactions.Sum(t => t.Sale), 3);

            // The dashboard has paged sections. Paging right has to change CurrentSection.
            var section = dashboard.CurrentSection;
            dashboard.RightPageCommand.Execute(null);
            Assert.NotEqual(section, dashboard.CurrentSection);

            // Log-out replaces the master-detail page with a navigation page that shows LoginPage.
            menu.LogoutCommand.Execute(null);
            Assert.True(await WaitFor(() => app.MainPage is CKNavigationPage navigation && navigation.CurrentPage is LoginPage));
            Assert.Equal("merchant@belvilix.test", ShownLogin(app).Email);
        }

        [Fact]
        public async Task DisplaySettingsSavedOpenTheChosenScreenAtTheNextStart()
        {
            var app = SignIn("merchant@belvilix.test");
            Assert.True(await WaitFor(() => app.MainPage is CKMasterDetailsPage));
            _SideMenuDIResolver.ResolveMainViewModel().OpenSettingsCommand.Execute(null);
            var settings = Assert.IsType<SettingsPage>(Detail(app).CurrentPage).ViewModel;

            settings.OpenDisplaySettingsCommand.Execute(null);
            Assert.True(await WaitFor(() => Detail(app).CurrentPage is DisplaySettingsPage));
            var display = ((DisplaySettingsPage)Detail(app).CurrentPage).ViewModel;
            Assert.True(await WaitFor(() => !display.Loading));
            // The original time zone is kept so that the end of the test can put it back.
            var zone = display.ChosenTimezone;
            display.ChosenFirstScreen = FirstScreenType.Batches;
            display.ChosenDashboardDateRange = HistoryDate.Last30Days;
            display.OpenTimezonePickerCommand.Execute(null);
            Assert.True(await WaitFor(() => Detail(app).CurrentPage is TimezonePickerPage));
            var picker = ((TimezonePickerPage)Detail(app).CurrentPage).ViewModel;
            // The search term filters the zone list. Single requires exactly one entry named
            // America/Chicago.
            picker.SearchTerm = "Chicago";
            picker.Filtered.Single(t => t.Name == "America/Chicago").ItemClickedCommand.Execute(null);
            // Choosing a zone returns from the picker to the display settings page, where the
            // choice is held.
            Assert.True(await WaitFor(() => Detail(app).CurrentPage is DisplaySettingsPage));
            display.SaveSettingsCommand.Execute(null);
            // The save is asynchronous. Saving has to clear before a restart can see the stored
            // values.
            Assert.True(await WaitFor(() => !display.Saving));

            // A second application is created from the provider to act as the next start. Its
            // first detail page is checked without waiting, so it must already be in place when
            // Create returns.
            var restarted = BelvilixApplicationProvider.Create();
            Assert.IsType<BatchListPage>(((CKNavigationPage)((CKMasterDetailsPage)restarted.MainPage).Detail).CurrentPage);
            // The stored settings are read back through the settings service in the DI container,
            // not through the screens.
            var store = DIContainer.Instance.Resolve<BelviLix.Domain.ISettingService>();
            Assert.Equal("America/Chicago", (await store.LoadUserSettings()).Data.Timezone);
            Assert.Equal(HistoryDate.Last30Days, (await store.LoadDashboardSettings()).Data.Date);

            // The merchant's other tests start on the dashboard, in the time zone they had.
            display.ChosenFirstScreen = FirstScreenType.Dashboard;
            // RecivedTimezone sets the zone the way the picker hands it back, so the original zone
            // is restored without opening the picker.
            display.RecivedTimezone(zone);
            // This save puts the merchant back on the dashboard start screen and the original time
            // zone, which the other tests rely on.
            display.SaveSettingsCommand.Execute(null);
            Assert.True(await WaitFor(() => !display.Saving));
        }

        [Fact]
        public async Task CreatedUserIsListedFilteredByEmailAndDeleted()
        {
            var app = SignIn("merchant@belvilix.test");
            Assert.True(await WaitFor(() => app.MainPage is CKMasterDetailsPage));
            _SideMenuDIResolver.ResolveMainViewModel().OpenSettingsCommand.Execute(null);
            ((SettingsPage)Detail(app).CurrentPage).ViewModel.OpenUsersSettingsCommand.Execute(null);
            Assert.True(await WaitFor(() => Detail(app).CurrentPage is UsersPage));
            var users = ((UsersPage)Detail(app).CurrentPage).ViewModel;
            Assert.True(await WaitFor(() => !users.Loading));

            users.OpenNewUserCommand.Execute(null);
            Assert.True(await WaitFor(() => Detail(app).CurrentPage is CreateUserPage));
            var create = ((CreateUserPage)Detail(app).CurrentPage).ViewModel;
            // An address without '@' and a domain is given with a ViewOnly role. Save validates it
            // at once, so the error text is asserted without waiting.
            create.Emails = "not-an-email";
            create.ViewOnlyRoleClickCommand.Execute(null);
            create.SaveCommand.Execute(null);
            Assert.Equal("not-an-email is not a valid email.", create.EmailsErrorText);

            // The "N" format gives 32 hex digits without hyphens, so each run creates a different
            // address.
            var email = $"user{Guid.NewGuid():N}@belvilix.test";
            create.Emails = email;
            create.SaveCommand.Execute(null);
            Assert.True(await WaitFor(() => TopModal(app) is CreatedUsersPopupPage));
            var created = (CreatedUsersViewModel)TopModal(app).BindingContext;
            // The popup lists exactly one user, and that user must be marked as created.
            Assert.True(created.Users.Single().IsCreated);
            created.ClosePopupCommand.Execute(null);
            Assert.True(await WaitFor(() => Detail(app).CurrentPage is UsersPage));
            // Closing the popup goes back to the users list, which reloads. The new address must
            // appear with the ViewOnly role.
            Assert.True(await WaitFor(() => !users.Loading && users.AllUsers.Any(u => u.Email == email && u.Role == RoleType.ViewOnly)));

            // The event handlers are called directly with a null sender, the same way a tap on the
            // icon calls them.
            users.RightIconClick(null, EventArgs.Empty);
            Assert.True(await WaitFor(() => Detail(app).CurrentPage is UserFilterPage));
            var filter = ((UserFilterPage)Detail(app).CurrentPage).ViewModel;
            filter.Email = email;
            // The left text applies the filter and returns to the users list.
            filter.LeftTextClick(null, EventArgs.Empty);
            Assert.True(await WaitFor(() => Detail(app).CurrentPage is UsersPage));
            // The e-mail filter has to narrow the list to this one unique user.
            Assert.True(await WaitFor(() => !users.Loading && users.FilteredUsers.Count == 1));
            Assert.Equal(email, users.FilteredUsers.Single().Email);

            // The options popup is set on the user first, so the confirm popup and
            // DeleteUserCommand act on that user.
            users.SetUserOptionsPopupOpenOnUsers(users.FilteredUsers.Single());
            users.OpenDeleteUserConfirmPopupPageCommand.Execute(null);
            users.DeleteUserCommand.Execute(null);
            // Deleting and reloading both have to finish, and the address has to be gone from the
            // full list.
            Assert.True(await WaitFor(() => !users.Deleting && !users.Loading && users.AllUsers.All(u => u.Email != email)));
        }

        [Fact]
        public async Task CreatedKeyIsListedAndDeletedAndABadAllowedIPKeepsSaveOff()
        {
            var app = SignIn("merchant@belvilix.test");
            Assert.True(await WaitFor(() => app.MainPage is CKMasterDetailsPage));
            _SideMenuDIResolver.ResolveMainViewModel().OpenSettingsCommand.Execute(null);
            ((SettingsPage)Detail(app).CurrentPage).ViewModel.OpenKeysSettingsCommand.Execute(null);
            Assert.True(await WaitFor(() => Detail(app).CurrentPage is KeysSettingsPage));
            var keys = ((KeysSettingsPage)Detail(app).CurrentPage).ViewModel;
            Assert.True(await WaitFor(() => !keys.Loading));

            keys.IsOptionsPopupOpen = true;
            keys.OpenCreateKeyPageCommand.Execute(null);
            Assert.True(await WaitFor(() => Detail(app).CurrentPage is CreateKeyPage));
            var create = ((CreateKeyPage)Detail(app).CurrentPage).ViewModel;
            // "300.1.2" has a part above 255 and only three parts. The invalid-IP message shows
            // and Save is disabled at once, with no wait.
            create.IPList = "300.1.2";
            Assert.True(create.ShowInvalidIPsMessage);
            Assert.False(create.SaveCommand.CanExecute(null));

            var description = "Key " + Guid.NewGuid().ToString("N");
            // With a valid IP, choosing the Other description type makes a custom description
            // required. Save stays disabled until one is given.
            create.IPList = "10.0.0.1";
            create.ChosenKeyDescriptionType = KeyDescriptionType.Other;
            Assert.Equal("Custom Description is required.", create.DescriptionErrorText);
            Assert.False(create.SaveCommand.CanExecute(null));
            // A unique description lets the new key be found in the list, which is shared with
            // other runs.
            create.Description = description;
            Assert.True(create.SaveCommand.CanExecute(null));
            create.SaveCommand.Execute(null);
            // A successful save shows a popup, and closing it returns to the keys list.
            Assert.True(await WaitFor(() => TopModal(app) is SuccessfulyCreateKeyPopupPage));
            ((SuccessfulyCreateKeyViewModel)TopModal(app).BindingContext).ClosePopupCommand.Execute(null);
            Assert.True(await WaitFor(() => Detail(app).CurrentPage is KeysSettingsPage));
            Assert.True(await WaitFor(() => !keys.Loading && keys.FilteredKeys.Any(k => k.Description == description)));

            // The options popup is set on the new key so that the warning popup and
            // DeleteKeyCommand act on it.
            keys.SetKeyOptionsPopupOpenOnKeys(keys.FilteredKeys.Single(k => k.Description == description));
            keys.OpenDeleteKeyWarningPopupCommand.Execute(null);
            keys.DeleteKeyCommand.Execute(null);
            // The key must be gone from the reloaded list once deleting and loading have finished.
            Assert.True(await WaitFor(() => !keys.Deleting && !keys.Loading && keys.FilteredKeys.All(k => k.Description != description)));
        }

        /// <summary>
        /// Back on a settings screen leaves it for the settings list without ending the app, and
        /// the page's disappearance keeps the scope the next screen is resolved from.
        /// </summary>
        [Fact]
        public async Task BackOnDisplaySettingsShowsTheSettingsAndTheNextScreenOpensAndLoads()
        {
            // The merchant is signed in and the settings list is the current detail page.
            var (app, settings) = await SignInToSettings();
            var display = await Opened<DisplaySettingsViewModel>(app, settings.OpenDisplaySettingsCommand);
            Assert.True(await WaitFor(() => !display.Loading));
            // LeftIconClick is the back action. It has to leave the app running and show
            // SettingsPage again.
            display.LeftIconClick(null, EventArgs.Empty);
            Assert.True(await WaitFor(() => Detail(app).CurrentPage is SettingsPage));

            // The next settings screen has to open from the same settings view model and finish
            // loading its list.
            var users = await Opened<UsersViewModel>(app, settings.OpenUsersSettingsCommand);
            Assert.True(await WaitFor(() => !users.Loading && users.AllUsers.Any(u => u.Email == "merchant@belvilix.test")));
        }

        /// <summary>
        /// The settings page is read right after the command with no wait, so opening settings has
        /// to show it at once.
        /// </summary>
        private static async Task<(BelvilixApplication, SettingsViewModel)> SignInToSettings()
        {
            var app = SignIn("merchant@belvilix.test");
            Assert.True(await WaitFor(() => app.MainPage is CKMasterDetailsPage));
            _SideMenuDIResolver.ResolveMainViewModel().OpenSettingsCommand.Execute(null);
            return (app, ((SettingsPage)Detail(app).CurrentPage).ViewModel);
        }

        /// <summary>
        /// Runs the command that pushes a screen and gives the new screen's view model.
        /// </summary>
        private static async Task<T> Opened<T>(Application app, Command open) where T : BaseViewModel
        {
            // The current page is kept so the wait below ignores it even when the new page has the
            // same type, as when a screen is opened a second time.
            var before = Detail(app).CurrentPage;
            open.Execute(null);
            // The test waits for a different page whose binding context is the expected view model
            // type, then returns that view model.
            Assert.True(await WaitFor(() => Detail(app).CurrentPage != before && Detail(app).CurrentPage.BindingContext is T));
            return (T)Detail(app).CurrentPage.BindingContext;
        }

        /// <summary>
        /// This waits for a top modal bound to a ResultPopupViewModel that reports success. No
        /// modal, or another popup, counts as false and the wait goes on.
        /// </summary>
        private static async Task<bool> SavedWithSuccess(Application app) =>
            await WaitFor(() => (TopModal(app)?.BindingContext as ResultPopupViewModel)?.IsSuccessfull == true);

        [Fact]
        public async Task RegisteredAccountIsConfirmedOnlyWithTheMailedCode()
        {
            // The app is started without signing in, so the log-in page is shown first.
            var app = StartApp();
            var login = ShownLogin(app);
            login.GoToRegisterCommand.Execute(null);
            Assert.True(await WaitFor(() => ((CKNavigationPage)app.MainPage).CurrentPage is RegisterPage));
            var page = (RegisterPage)((CKNavigationPage)app.MainPage).CurrentPage;
            var register = page.ViewModel;
            var email = $"user{Guid.NewGuid():N}@belvilix.test";
            // Type runs a text-changed command with the text, the same way typing into the field
            // does.
            Type(register.EmailTextChangedCommand, email);
            Type(register.PasswordTextChangedCommand, "Passw0rd!");
            // The two passwords differ, so RegisterCommand must be disabled.
            Type(register.ConfirmPasswordTextChangedCommand, "Passw0rd?");
            Assert.False(register.RegisterCommand.CanExecute(null));
            Type(register.ConfirmPasswordTextChangedCommand, "Passw0rd!");
            register.RegisterCommand.Execute(null);
            // The confirm step replaces the register page's content instead of pushing a new page.
            Assert.True(await WaitFor(() => page.Content is ConfirmRegistrationView));
            var auth = DIContainer.Instance.Resolve<IAuthenticationService>();
            // Registering the same address again through the service fails, which shows that the
            // account now exists.
            Assert.False((await auth.RegisterAsync(email, "Passw0rd!")).IsSuccess);

            var confirm = register.ConfirmRegistrationViewModel;
            // A wrong code leaves the account unconfirmed, so logging in with it must fail.
            Type(confirm.ConfirmationCodeTextChangeCommand, "000000");
            confirm.ConfirmRegistrationCommand.Execute(null);
            Assert.True(await WaitFor(() => !confirm.Busy));
            Assert.Equal(LoginResult.Failed, (await auth.LoginAsync(email, "Passw0rd!", false)).Result);
            // The mailed code confirms the account, and after that the same log-in succeeds.
            Type(confirm.ConfirmationCodeTextChangeCommand, SentCode(email));
            confirm.ConfirmRegistrationCommand.Execute(null);
            Assert.True(await WaitFor(() => !confirm.Busy));
            Assert.Equal(LoginResult.Success, (await auth.LoginAsync(email, "Passw0rd!", false)).Result);
        }

        [Fact]
        public async Task ForgottenPasswordIsReplacedWithTheMailedCodeAndTheLogInPageComesBack()
        {
            var app = StartApp();
            var auth = DIContainer.Instance.Resolve<IAuthenticationService>();
            var email = $"user{Guid.NewGuid():N}@belvilix.test";
            // The account is made and confirmed through the service, so only the reset flow goes
            // through the screens.
            await auth.RegisterAsync(email, "Passw0rd!");
            await auth.ConfirmRegistrationAsync(email, SentCode(email));
            var login = ShownLogin(app);
            login.OpenForgotPasswordCommand.Execute(null);
            Assert.True(await WaitFor(() => ((CKNavigationPage)app.MainPage).CurrentPage is ForgotPasswordPage));
            var forgot = ((ForgotPasswordPage)((CKNavigationPage)app.MainPage).CurrentPage).ViewModel;

            // "merchant@" is not a complete address, so the reset command stays disabled.
            Type(forgot.InputViewModel.EmailTextChangedCommand, "merchant@");
            Assert.False(forgot.InputViewModel.ResetPasswordCommand.CanExecute(null));
            Type(forgot.InputViewModel.EmailTextChangedCommand, email);
            forgot.InputViewModel.ResetPasswordCommand.Execute(null);
            Assert.True(await WaitFor(() => forgot.ConfirmVisible));
            // A reset with a wrong code fails when called through the service directly.
            Assert.False((await auth.ConfirmPasswordReset(email, "N3wPassw0rd!", "000000")).IsSuccess);

            var confirm = forgot.ConfirmViewModel;
            Type(confirm.PasswordTextChangedCommand, "N3wPassw0rd!");
            Type(confirm.ConfirmPasswordTextChangedCommand, "N3wPassw0rd!");
            // The reset mail is sent after the registration mail, so SentCode's newest mail for
            // this address holds the reset code.
            Type(confirm.CodeTextChangedCommand, SentCode(email));
            confirm.SaveNewPasswordCommand.Execute(null);
            // A new LoginPage with a view model other than the first one shows that the screen was
            // built again.
            Assert.True(await WaitFor(() => app.MainPage is CKNavigationPage navigation && navigation.CurrentPage is LoginPage shown && shown.ViewModel != login));
            Assert.Equal(LoginResult.Failed, (await auth.LoginAsync(email, "Passw0rd!", false)).Result);
            Assert.Equal(LoginResult.Success, (await auth.LoginAsync(email, "N3wPassw0rd!", false)).Result);
        }

        [Fact]
        public async Task TabBarOpensCustomersAndTheRedButtonThereANewCustomer()
        {
            var app = SignIn("merchant@belvilix.test");
            Assert.True(await WaitFor(() => app.MainPage is CKMasterDetailsPage));
            var tabBar = DIContainer.Instance.Resolve<TabBarViewModel>();
            // Single requires exactly one Customers item among the tab bar's right-side items.
            tabBar.RightSideItems.Single(i => i.Type == TabBarType.Customers).OnClickCommand.Execute(null);
            Assert.True(await WaitFor(() => Detail(app).CurrentPage is CustomersPage));

            // The big red button opens a popup view as the top modal. Its right button then opens
            // a new-customer page.
            tabBar.BigRedButtonCommand.Execute(null);
            Assert.True(await WaitFor(() => TopModal(app) is RedButtonPopupView));
            tabBar.RightButtonCommand.Execute(null);
            Assert.True(await WaitFor(() => Detail(app).CurrentPage is NewCustomerPage));
        }

        [Fact]
        public async Task ADismissedNotificationLeavesTheListAndTheMenuCount()
        {
            var app = SignIn("merchant@belvilix.test");
            Assert.True(await WaitFor(() => app.MainPage is CKMasterDetailsPage));
            var menu = _SideMenuDIResolver.ResolveMainViewModel();
            // The notification count loads asynchronously. It must be above zero before one can be
            // dismissed.
            Assert.True(await WaitFor(() => menu.NumberOfNotification > 0));
            var count = menu.NumberOfNotification;

            var notifications = await Opened<NotificationsViewModel>(app, menu.NotificationClickCommand);
            Assert.True(await WaitFor(() => !notifications.Loading && notifications.IsCovidVisible));
            // The notice is checked first, and then the right icon dismisses it.
            notifications.ToggleCovidCheckCommand.Execute(null);
            notifications.RightIconClick(null, EventArgs.Empty);
            Assert.True(await WaitFor(() => !notifications.Loading && !notifications.IsCovidVisible));
            // Refreshing reloads the count from the server, which must now be one lower.
            menu.RefreshNumOfNewNotification();
            Assert.True(await WaitFor(() => menu.NumberOfNotification == count - 1));
        }

        [Fact]
        public async Task TransactionSettingsSavedAreShownWhenOpenedAgain()
        {
            var (app, settings) = await SignInToSettings();
            var transactions = await Opened<TransactionSettingsViewModel>(app, settings.OpenTransactionsSettingsCommand);
            Assert.True(await WaitFor(() => !transactions.Loading));
            // The expected value is the opposite of the one that was loaded, because the toggle
            // flips it.
            var split = !transactions.DisplaySplitPayColumns;
            transactions.DisplaySplitPayColumnsToggleCommad.Execute(null);
            transactions.SaveSettingsCommand.Execute(null);
            Assert.True(await SavedWithSuccess(app));

            // Opening the screen again gives a new view model that loads its values from the
            // server, not from the first view model.
            var again = await Opened<TransactionSettingsViewModel>(app, settings.OpenTransactionsSettingsCommand);
            Assert.True(await WaitFor(() => !again.Loading));
            Assert.Equal(split, again.DisplaySplitPayColumns);
        }

        [Fact]
        public async Task RecurringSettingsWarnOfChangedRetriesAndAreShownWhenOpenedAgain()
        {
            var (app, settings) = await SignInToSettings();
            var recurring = await Opened<RecurringSettingsViewModel>(app, settings.OpenRecurringSettingsCommand);
            Assert.True(await WaitFor(() => !recurring.Loading));
            Assert.False(recurring.IsProccessingFieldsChangedWarningVisible);
            // A value other than the current one is picked: "3" becomes "4", and any other value
            // becomes "3".
            var retries = recurring.FailedTransactionRetryTimes == "3" ? "4" : "3";
            recurring.FailedTransactionRetryTimes = retries;
            // Changing the retry count shows the warning at once, without waiting for a save.
            Assert.True(recurring.IsProccessingFieldsChangedWarningVisible);
            recurring.SaveSettingsCommand.Execute(null);
            Assert.True(await SavedWithSuccess(app));
            // A successful save clears the warning.
            Assert.False(recurring.IsProccessingFieldsChangedWarningVisible);

            var again = await Opened<RecurringSettingsViewModel>(app, settings.OpenRecurringSettingsCommand);
            Assert.True(await WaitFor(() => !again.Loading));
            Assert.Equal(retries, again.FailedTransactionRetryTimes);
        }

        [Fact]
        public async Task SoftwareMfaIsSetUpWithTheAuthenticatorsCodeNotAWrongOne()
        {
            var (app, settings) = await SignInToSettings();
            var mfa = await Opened<SetupMFAViewModel>(app, settings.OpenSetupMFACommand);
            Assert.True(await WaitFor(() => !mfa.Loading));
            mfa.EnableSoftwareMFAToggleCommand.Execute(null);
            // Turning on software MFA has to show its fields and fetch a secret code to set up.
            Assert.True(await WaitFor(() => !mfa.Loading && mfa.IsSoftwareMFAFieldsVisible && !string.IsNullOrEmpty(mfa.CodeToSetUp)));

            mfa.ConfirmationCode = "000000";
            mfa.ConfirmCodeCommand.Execute(null);
            // A wrong code must give the "Code mismatch" error, not save.
            Assert.True(await WaitFor(() => mfa.ConfirmCodeErrorMessage == "Code mismatch"));
            // Totp computes the authenticator's current code from the secret the screen shows.
            mfa.ConfirmationCode = Totp(mfa.CodeToSetUp);
            mfa.ConfirmCodeCommand.Execute(null);
            Assert.True(await SavedWithSuccess(app));
            Assert.True(await WaitFor(() => mfa.IsSoftwareMFASetted));
        }

        [Fact]
        public async Task PaymentRequestSubjectSavedIsTheTestEmailsSubject()
        {
            var (app, settings) = await SignInToSettings();
            var request = await Opened<SendPaymentRequestSettingsViewModel>(app, settings.OpenSendPaymentRequestSettingsCommand);
            // A non-null Subject shows that the saved settings have loaded.
            Assert.True(await WaitFor(() => request.Subject != null));
            var subject = "Invoice " + Guid.NewGuid().ToString("N");
            request.Subject = subject;
            request.SaveCommand.Execute(null);
            Assert.True(await SavedWithSuccess(app));

            var email = await Opened<SendPaymentRequestTestEmailViewModel>(app, request.SendTestEmailCommand);
            // LoadTemplate is awaited directly so the subject is read only after the template has
            // loaded.
            await email.LoadTemplate();
            Assert.Equal(subject, email.Subject);
        }

        /// <summary>
        /// A new user with an e-mail the merchant already has: the server answers the request with an
        /// error in the body, and the key-settings service gives it back as a failure, not a user created.
        /// </summary>
        [Fact]
        public async Task NewUserWithAnEmailAlreadyListedIsAFailureWithTheServersError()
        {
            // The merchant's address is already listed, so creating a user with it must fail.
            await SignedIn();
            var created = await DIContainer.Instance.Resolve<IKeySettingService>().CreateUser(new CreateUser(Merchant, RoleType.ViewOnly));
            Assert.False(created.IsSuccess);
            // ErrorMessage can be null, and then StartsWith fails the test.
            Assert.StartsWith("User already exists", created.ErrorMessage?.Message);
        }

        /// <summary>
        /// The six-digit code an authenticator app shows for the secret (RFC 6238, 30-second step).
        /// </summary>
        private static string Totp(string secret)
        {
            // This is the RFC 4648 base32 alphabet. Each character's index is its 5-bit value.
            const string base32 = "ABCDEFGHIJKLMNOPQRSTUVWXYZ234567";
            // Lowercase is upper-cased first, and characters outside the alphabet, such as '='
            // padding, are dropped. Each remaining character becomes five bits, for example 'B'
            // (index 1) becomes "00001".
            var bits = string.Concat(secret.ToUpperInvariant().Where(base32.Contains).Select(c => Convert.ToString(base32.IndexOf(c), 2).PadLeft(5, '0')));
            // The bits are cut into bytes, and leftover bits that do not fill a byte are dropped.
            // For example, 16 characters give 80 bits, which make 10 bytes.
            var key = Enumerable.Range(0, bits.Length / 8).Select(i => Convert.ToByte(bits.Substring(i * 8, 8), 2)).ToArray();
            // The counter is the count of 30-second steps since the Unix epoch, for example 95
            // seconds gives 3, and it is taken as eight bytes.
            var counter = BitConverter.GetBytes(DateTimeOffset.UtcNow.ToUnixTimeSeconds() / 30);
            // The RFC needs the counter in big-endian order, so a little-endian machine's bytes
            // are reversed.
            if (BitConverter.IsLittleEndian) Array.Reverse(counter);
            // HMAC-SHA1 gives 20 bytes.
            var hash = System.Security.Cryptography.HMACSHA1.HashData(key, counter);
            // The low four bits of the last byte give an offset from 0 to 15, so at + 3 is at most
            // 18 and stays inside the hash.
            var at = hash[^1] & 0x0F;
            // 0x7F clears the top bit, leaving a 31-bit number. The remainder by 1,000,000 is
            // padded to six digits, so 42 becomes "000042".
            return (((hash[at] & 0x7F) << 24 | hash[at + 1] << 16 | hash[at + 2] << 8 | hash[at + 3]) % 1000000).ToString("D6");
        }

        private static string SentCode(string email)
        {
            using var client = new System.Net.Http.HttpClient();
            var mail = System.Text.Json.Nodes.JsonNode.Parse(client.GetStringAsync(ServerStandIn.Url + "mail").Result).AsArray();
            // Last takes the newest mail to this address and throws if there is none.
            return mail.Last(m => (string)m["to"] == email)["code"].ToString();
        }
    }
}
