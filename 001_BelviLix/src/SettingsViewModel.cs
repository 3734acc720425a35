/*
 * Backs a settings screen whose nav bar's left side shows the selected company name from a shared
 * dropdown view model, next to a down-arrow icon. Tapping the text or the icon opens a modal popup
 * built on that same dropdown view model. The first OnAppearing subscribes to the dropdown's
 * change event and starts the dropdown, so later selections redraw the nav bar, and
 * OnManagedDispose removes that subscription. Seven commands each resolve a child view model, map
 * it to its page and push that page.
 */
using System;
using Autofac;
using Xamarin.Forms;

namespace BelviLix
{
    public class SettingsViewModel : BaseViewModel
    {
        private readonly SideMenuDBADropdownViewModel sideMenuDBADropdownViewModel;
        /// <summary>
        /// Makes OnAppearing subscribe and start the dropdown only once per instance; without it,
        /// every reappearance would add another handler and a single change would call
        /// RefreshNavBar several times.
        /// </summary>
        private bool OnDBAChangedBoundOnce = false;

        public SettingsViewModel(SideMenuDBADropdownViewModel sideMenuDBADropdownViewModel)
        {
            this.sideMenuDBADropdownViewModel = sideMenuDBADropdownViewModel;
            OpenDisplaySettingsCommand = new Command(() => HandleOpenDisplaySettings());
            OpenTransactionsSettingsCommand = new Command(() => HandleOpenTransactionsSettings());
            OpenRecurringSettingsCommand = new Command(() => HandleOpenRecurringSettings());
            OpenKeysSettingsCommand = new Command(() => HandleOpenKeysSettings());
            OpenUsersSettingsCommand = new Command(() => HandleOpenUsersSettings());
            OpenSendPaymentRequestSettingsCommand = new Command(() => HandleOpenSendPaymentRequestSettings());
            OpenSetupMFACommand = new Command(() => HandleOpenSetupMFA());
        }

        /// <summary>
        /// The null-conditional chain yields null instead of throwing when the dropdown view model
        /// or its inner view model is absent.
        /// </summary>
        public override string LeftText => sideMenuDBADropdownViewModel?.DropdownViewModel?.SelectedCompanyName;
        public override Color LeftTextColor => Colors.Gray1;
        public override bool LeftTextAllCaps => false;
        /// <summary>
        /// Each read builds a new delegate, and the text and the icon both route to the same
        /// handler.
        /// </summary>
        public override EventHandler LeftTextClick => new EventHandler(Handle_DBADropdownClick);

        public override string LeftIcon => Images.ArrowDown;
        public override Color LeftIconColor => Colors.DefaultRed;
        public override EventHandler LeftIconClick => new EventHandler(Handle_DBADropdownClick);

        void Handle_DBADropdownClick(object sender, EventArgs e)
        {
            // The popup receives this same instance, so a selection made there raises OnDbaChanged
            // on the object this class subscribes to.
            var page = new DBADropdownPopupPage(sideMenuDBADropdownViewModel);
            // The push task is not awaited, so the handler returns before the popup is shown.
            NavPage.PushProviderModalAsync(page, true);
        }

        public Command OpenDisplaySettingsCommand { get; }
        public Command OpenTransactionsSettingsCommand { get; }
        public Command OpenRecurringSettingsCommand { get; }
        public Command OpenKeysSettingsCommand { get; }
        public Command OpenUsersSettingsCommand { get; }
        public Command OpenSendPaymentRequestSettingsCommand { get; }
        public Command OpenSetupMFACommand { get; }

        public override void OnAppearing()
        {
            base.OnAppearing();

            if (!OnDBAChangedBoundOnce)
            {
                sideMenuDBADropdownViewModel.DropdownViewModel.OnDbaChanged += DropdownViewModel_OnDbaChanged;
                sideMenuDBADropdownViewModel.DropdownViewModel.OnAppearing();
                OnDBAChangedBoundOnce = true;
                // Only on iOS is the nav bar redrawn right after the first binding, so it reads
                // LeftText from the dropdown that was just started; other platforms wait for
                // OnDbaChanged.
                if (Device.RuntimePlatform == Device.iOS)
                {
                    RefreshNavBar();
                }
            }
        }

        public override void OnManagedDispose()
        {
            base.OnManagedDispose();
            // Detaching stops the dropdown from calling RefreshNavBar on this disposed instance;
            // removing a handler that was never added does nothing.
            sideMenuDBADropdownViewModel.DropdownViewModel.OnDbaChanged -= DropdownViewModel_OnDbaChanged;
        }

        void DropdownViewModel_OnDbaChanged()
        {
            RefreshNavBar();
        }

        /// <summary>
        /// Each open handler follows the same steps: ResolveViewModel fills vm through its out
        /// parameter, PageResolver maps that view model type to a page, and the page is pushed
        /// non-modally. Because the handler is async void, exceptions are not passed back to the
        /// Command.
        /// </summary>
        async void HandleOpenDisplaySettings()
        {
            this.ResolveViewModel(out DisplaySettingsViewModel vm);
            var page = PageResolver.Resolve<DisplaySettingsViewModel>(vm);
            await NavPage.PushProviderAsync(page);
        }

        async void HandleOpenTransactionsSettings()
        {
            this.ResolveViewModel(out TransactionSettingsViewModel vm);
            var page = PageResolver.Resolve<TransactionSettingsViewModel>(vm);
            await NavPage.PushProviderAsync(page);
        }

        async void HandleOpenRecurringSettings()
        {
            this.ResolveViewModel(out RecurringSettingsViewModel vm);
            var page = PageResolver.Resolve<RecurringSettingsViewModel>(vm);
            await NavPage.PushProviderAsync(page);
        }

        async void HandleOpenKeysSettings()
        {
            this.ResolveViewModel(out KeysSettingsViewModel vm);
            var page = PageResolver.Resolve<KeysSettingsViewModel>(vm);
            await NavPage.PushProviderAsync(page);
        }

        async void HandleOpenUsersSettings()
        {
            this.ResolveViewModel(out UsersViewModel vm);
            var page = PageResolver.Resolve<UsersViewModel>(vm);
            await NavPage.PushProviderAsync(page);
        }

        async void HandleOpenSendPaymentRequestSettings()
        {
            this.ResolveViewModel(out SendPaymentRequestSettingsViewModel vm);
            var page = PageResolver.Resolve<SendPaymentRequestSettingsViewModel>(vm);
            await NavPage.PushProviderAsync(page);
        }

        async void HandleOpenSetupMFA()
        {
            this.ResolveViewModel(out SetupMFAViewModel vm);
            var page = PageResolver.Resolve<SetupMFAViewModel>(vm);
            await NavPage.PushProviderAsync(page);
        }
    }
}
