/*
 * Backs the side menu with the current company name, user email, a count of new notifications, the
 * app version and commands for navigation, contact, logout and the company dropdown. The company
 * name follows the shared dropdown view model through its PropertyChanged event. Each OnAppearing
 * collapses the account section and starts three independent async loads that write their results
 * into bindable properties. Most navigation commands resolve a start view model and make its page
 * the root screen. The static resolver below builds one cached instance of this view model, of its
 * dropdown wrapper and of the dropdown itself from the DI container.
 */
using System;
using System.ComponentModel;
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace BelviLix
{
    public class SideMenuMasterViewModel : BaseViewModel
    {
        private readonly IPrincipalService principalService;
        private readonly IFeedbackService feedbackService;
        private readonly IUserService userService;
        private readonly IAuthenticationService authenticationService;
        private readonly ISettingService settingService;
        private readonly INotificationService notificationService;
        private readonly IDeviceInfoProvider deviceInfoProvider;

        private PrincipalSimple _currentPrincipal;
        private string _currentCompanyName;
        private bool _isAccountExpanded;
        private string _userEmail;
        private int _numberOfNotification;
        private Command _dbaDropdownClickCommand;

        public SideMenuDBADropdownViewModel SideMenuDropdownViewModel { get; }

        public SideMenuMasterViewModel(
            IPrincipalService principalService,
            IFeedbackService feedbackService,
            IUserService userService,
            IAuthenticationService authenticationService,
            ISettingService settingService,
            INotificationService notificationService,
            IDeviceInfoProvider deviceInfoProvider,
            SideMenuDBADropdownViewModel dropdownViewModel)
        {
            this.principalService = principalService;
            this.feedbackService = feedbackService;
            this.userService = userService;
            this.authenticationService = authenticationService;
            this.settingService = settingService;
            this.notificationService = notificationService;
            this.deviceInfoProvider = deviceInfoProvider;
            SideMenuDropdownViewModel = dropdownViewModel;

            // The command properties are get-only, so every command is created once here.
            OpenRecurringSchedulesPageCommand = new Command(() => HandleOpenRecurringSchedules());
            OpenBatchesPageCommand = new Command(() => HandleOpenBatches());
            ContactUsCommand = new Command(() => HandleContactUs());
            OpenSendPaymentRequestPageCommand = new Command(() => HandleOpenSendPaymentRequest());
            OpenSettingsCommand = new Command(() => HandleOpenSettings());
            ExpandColapseAccountItemsCommand = new Command(() => HandleExpandColapseAccountItems());
            LogoutCommand = new Command(() => HandleLogout()); ;
            NotificationClickCommand = new Command(() => OpenNotificationPage());

            // Subscribe first, then seed the name, so that no later dropdown change is missed.
            ResetDropdownViewModelPropertyChangedHandler();
            UpdateSelectedCompanyName();

            // For example, a device version of 2.3 gives "v2.3".
            AppVersion = "v" + this.deviceInfoProvider.Version;
        }

        /// <summary>
        /// Detaching before attaching keeps a single subscription even if this is called more than
        /// once, because removing a handler that is not attached does nothing.
        /// </summary>
        public void ResetDropdownViewModelPropertyChangedHandler()
        {
            SideMenuDropdownViewModel.DropdownViewModel.PropertyChanged -= Dropdown_PropertyChanged;
            SideMenuDropdownViewModel.DropdownViewModel.PropertyChanged += Dropdown_PropertyChanged;
        }

        void Dropdown_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only SelectedCompanyName changes are acted on; every other property name is ignored.
            switch (e.PropertyName)
            {
                case nameof(SideMenuDropdownViewModel.DropdownViewModel.SelectedCompanyName):
                    UpdateSelectedCompanyName();
                    break;
            }
        }

        private void UpdateSelectedCompanyName()
        {
            CurrentCompanyName = SideMenuDropdownViewModel.DropdownViewModel.SelectedCompanyName;
        }

        /// <summary>
        /// Setting the principal also raises a change for CurrentCompanyName so that bindings
        /// re-read it, though the name itself still comes from the dropdown.
        /// </summary>
        PrincipalSimple CurrentPrincipal
        {
            get => _currentPrincipal;
            set
            {
                SetProperty(ref _currentPrincipal, value);
                RaisePropertyChanged(nameof(CurrentCompanyName));
            }
        }

        public string CurrentCompanyName { get => _currentCompanyName; set => SetProperty(ref _currentCompanyName, value); }

        public bool IsAccountExpanded { get => _isAccountExpanded; set { SetProperty(ref _isAccountExpanded, value); } }

        public string UserEmail { get => _userEmail; set => SetProperty(ref _userEmail, value); }

        /// <summary>
        /// HasNotification is derived from this count, so its change is raised as well; for
        /// example, going from 0 to 3 flips it to true.
        /// </summary>
        public int NumberOfNotification 
        { 
            get => _numberOfNotification;
            set
            {
                SetProperty(ref _numberOfNotification, value);
                RaisePropertyChanged(nameof(HasNotification));
            }
        }

        /// <summary>
        /// Zero or a negative count both mean no badge.
        /// </summary>
        public bool HasNotification => NumberOfNotification > 0;

        public string AppVersion { get; }

        public Command OpenRecurringSchedulesPageCommand { get; }
        public Command OpenBatchesPageCommand { get; }
        public Command ContactUsCommand { get; }
        public Command OpenSendPaymentRequestPageCommand { get; }
        public Command OpenSettingsCommand { get; }

        public Command DBADropdownClickCommand => _dbaDropdownClickCommand ?? (_dbaDropdownClickCommand = new Command(HandleDBADropdownClick));

        public Command ExpandColapseAccountItemsCommand { get; }
        public Command LogoutCommand { get; }
        public Command NotificationClickCommand { get; }

        /// <summary>
        /// The three loads are async void and are not awaited, so they run at the same time and may
        /// finish in any order.
        /// </summary>
        public override void OnAppearing()
        {
            base.OnAppearing();

            // The account section starts collapsed every time the menu appears.
            IsAccountExpanded = false;

            LoadPrincipal();
            LoadUser();
            LoadNotifications();
        }

        /// <summary>
        /// Being async void, this must catch its own errors; on failure it shows an alert and
        /// UserEmail keeps its previous value.
        /// </summary>
        private async void LoadUser()
        {
            try
            {
                UserEmail = userService.GetPersistedUserEmail();
            }
            catch (Exception)
            {
                await DisplayAlert(
                    "Principal",
                    "An occured error on getting user",
                    "Done");
            }
        }

        /// <summary>
        /// On failure CurrentPrincipal is left unchanged and an alert is shown.
        /// </summary>
        private async void LoadPrincipal()
        {
            try
            {
                CurrentPrincipal = await principalService.GetSelectedPrincipalAsync();
            }
            catch (Exception)
            {
                await DisplayAlert(
                    "Principal",
                    "An occured error on getting principal",
                    "Done");
            }
        }

        /// <summary>
        /// Errors are swallowed here, so a failed load leaves the badge count as it was.
        /// </summary>
        private async void LoadNotifications()
        {
            try
            {
                NumberOfNotification = await notificationService.GetNumberOfNewNotification();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The refresh delegate lets the notifications page reload the badge count, for example
        /// after items are read, through RefreshNumOfNewNotification.
        /// </summary>
        private async void OpenNotificationPage()
        {
            var vm = new NotificationsViewModel(
                settingService,
                notificationService,
                new RefreshDelegate(RefreshNumOfNewNotification));
            var page = new NotificationPage(vm);

            // The side menu is hidden before the page is pushed, so the new page is not covered.
            NavPage.HideMasterPage();
            await NavPage.PushProviderAsync(page);
        }

        /// <summary>
        /// Public entry point used by the delegate passed to the notifications view model.
        /// </summary>
        public void RefreshNumOfNewNotification()
        {
            LoadNotifications();
        }

        /// <summary>
        /// The popup gets the same dropdown view model instance, so a selection made there raises
        /// the PropertyChanged that updates CurrentCompanyName.
        /// </summary>
        private async void HandleDBADropdownClick()
        {
            var page = new DBADropdownPopupPage(SideMenuDropdownViewModel);

            await NavPage.PushProviderModalAsync(page, true);
        }

        private void HandleOpenBatches()
        {
            // When resolution returns false nothing happens; otherwise the page replaces the root
            // screen.
            if (ViewModelResolver.ResolveStartViewModel(out BatchListViewModel vm))
            {
                var page = PageResolver.Resolve(vm);

                App.UseRootScreen(page, false);
            }
        }

        private void HandleOpenRecurringSchedules()
        {
            if (ViewModelResolver.ResolveStartViewModel(out RecurringSchedulesViewModel vm))
            {
                var page = PageResolver.Resolve(vm);

                App.UseRootScreen(page, false);
            }
        }

        /// <summary>
        /// Any failure is ignored, including the Uri constructor throwing on a null or malformed
        /// string; the link opens in the external browser.
        /// </summary>
        private async void HandleContactUs()
        {
            try
            {
                var url = new Uri(await feedbackService.GenerateFeedbackUrl());

                if (url != null)
                {
                    await Browser.OpenAsync(url, BrowserLaunchMode.External);
                }
            }
            catch (Exception)
            {
            }
        }

        private void HandleOpenSendPaymentRequest()
        {
            if (ViewModelResolver.ResolveStartViewModel(out PaymentRequestViewModel vm))
            {
                var page = PageResolver.Resolve(vm);

                App.UseRootScreen(page, false);
            }
        }

        private void HandleOpenSettings()
        {
            if (ViewModelResolver.ResolveStartViewModel(out SettingsViewModel vm))
            {
                var page = PageResolver.Resolve(vm);

                App.UseRootScreen(page, false);
            }
        }

        private void HandleExpandColapseAccountItems()
        {
            // Toggles the section, so two taps restore the original state.
            IsAccountExpanded = !IsAccountExpanded;
        }

        /// <summary>
        /// Logout is awaited before the login screen is shown; if it throws, the switch to the
        /// login screen does not happen.
        /// </summary>
        private async void HandleLogout()
        {
            await authenticationService.LogoutAsync();
            App.UseLoginScreen();
        }
    }
    /// <summary>
    /// Keeps single instances of the menu view model and its dropdown view models, created lazily
    /// on first access.
    /// </summary>
    public static class _SideMenuDIResolver
    {
        /// <summary>
        /// The first call builds and stores the view model, and every later call returns that same
        /// instance.
        /// </summary>
        public static SideMenuMasterViewModel ResolveMainViewModel()
        {
            if (_sideMenuMasterViewModel != null)
            {
                return _sideMenuMasterViewModel;
            }

            _sideMenuMasterViewModel = ResloveSideMenuMasterViewModel();

            return _sideMenuMasterViewModel;
        }

        /// <summary>
        /// Each service comes from DIContainer.Instance; the dropdown argument is the cached shared
        /// instance, not a new one.
        /// </summary>
        private static SideMenuMasterViewModel ResloveSideMenuMasterViewModel()
        {
            var principalService = DIContainer.Instance.Resolve<IPrincipalService>();
            var feedbackService = DIContainer.Instance.Resolve<IFeedbackService>();
            var userService = DIContainer.Instance.Resolve<IUserService>();
            var authenticationService = DIContainer.Instance.Resolve<IAuthenticationService>();
            var settingService = DIContainer.Instance.Resolve<ISettingService>();
            var notificationService = DIContainer.Instance.Resolve<INotificationService>();
            var deviceInfoProvider = DIContainer.Instance.Resolve<IDeviceInfoProvider>();

            var vm = new SideMenuMasterViewModel(
                principalService,
                feedbackService,
                userService,
                authenticationService,
                settingService,
                notificationService,
                deviceInfoProvider,
                GetSideMenuDBADropdownViewModel);

            return vm;
        }

        #region Propoerties

        private static SideMenuMasterViewModel _sideMenuMasterViewModel;
        private static SideMenuDBADropdownViewModel _sideMenuDBADropdownViewModel;
        private static DBADropdownViewModel _dbaDropdownViewModel;

        /// <summary>
        /// Created once and wrapping the shared DBADropdownViewModel, so the menu and the popup see
        /// the same selection.
        /// </summary>
        public static SideMenuDBADropdownViewModel GetSideMenuDBADropdownViewModel
        {
            get => _sideMenuDBADropdownViewModel ?? (_sideMenuDBADropdownViewModel = new SideMenuDBADropdownViewModel(GetDBADropdownViewModel));

        }
        

        /// <summary>
        /// Built once with principal and authentication services from the container and then
        /// reused.
        /// </summary>
        public static DBADropdownViewModel GetDBADropdownViewModel
        {
            get => _dbaDropdownViewModel ?? (_dbaDropdownViewModel = new DBADropdownViewModel(
                 DIContainer.Instance.Resolve<IPrincipalService>(),
                 DIContainer.Instance.Resolve<IAuthenticationService>()));

        }

        #endregion
    }
}
