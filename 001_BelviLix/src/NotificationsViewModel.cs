/*
 * Drives a notifications screen with up to three cards (Covid19, PhonePayFree, AccountUpdater)
 * that the user can open, tick and delete. OnAppearing starts InternalLoad, which reads per-type
 * flags from the setting service into localNotificationRecordData and takes the notification list
 * from the notification service. Assigning the private internalNotifications property is the one
 * place that re-raises every derived visibility flag and refreshes the nav bar. Deleting sets the
 * ticked types' flags to true in the shared record data, saves it and fetches notifications again.
 * Loading blocks overlapping deletes and hides both the list and the empty state while work runs.
 */
using Autofac;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;


namespace BelviLix
{
    public class NotificationsViewModel : BaseViewModel
    {
        private readonly ISettingService settingService;
        private readonly INotificationService notificationService;
        /// <summary>
        /// Called after a card is opened for the first time so an outside count of new
        /// notifications can update; it may be null because it is only invoked through ?.
        /// </summary>
        private RefreshDelegate refreshNumberOfNewNotification;
        /// <summary>
        /// Starts as default data and is replaced only when a settings load succeeds. Deletes write
        /// into this same field's data, and flags are only ever set to true here, so earlier
        /// deletions stay recorded through later saves.
        /// </summary>
        private GalnelorNotificationsRecordData localNotificationRecordData;
        private bool _isCovidChecked;
        private bool _isPhonePayFreeChecked;
        private bool _isAccountUpdaterChecked;
        private bool _loading;

        public NotificationsViewModel(ISettingService settingService, INotificationService notificationService, RefreshDelegate refreshNumberOfNewNotification) : base()
        {
            this.settingService = settingService;
            this.notificationService = notificationService;
            this.refreshNumberOfNewNotification = refreshNumberOfNewNotification;

            localNotificationRecordData = GalnelorNotificationsRecordData.GetDefaultData();
            CovidLinkClickCommand = new Command(OpenCovidLink);
            ToggleCovidCheckCommand = new Command(HandleToggleCovidCheck);
            // Each first-open command can run only while its notification exists and has not been
            // opened; RefreshNotification calls ChangeCanExecute so bound views check again after
            // that changes.
            CovidFirstOpenCommand = new Command(() => HandleFirstOpenNotification(NotificationType.Covid19), () => IsCovidOpendOnce);

            PhoneFreePayLinkClickCommand = new Command(OpenPhoneFreePayLink);
            TogglePhoneFreePayCheckCommand = new Command(HandleTogglePhoneFreePayCheck);
            PhoneFreePayFirstOpenCommand = new Command(() => HandleFirstOpenNotification(NotificationType.PhonePayFree), () => IsPhonePayFreeOpendOnce);

            EnrollAccountUpdaterClickCommand = new Command(HandleEnrollAccountUpdater);
            ToggleAccountUpdaterCheckCommand = new Command(HandleToggleAccountUpdaterCheck);
            AccountUpdaterFirstOpenCommand = new Command(() => HandleFirstOpenNotification(NotificationType.AccountUpdater), () => IsAccountUpdaterOpendOnce);

            SelectAllCommand = new Command(HandleSelectAll);
        }

        public override string LeftText => "Cancel";
        public override Color LeftTextColor => Colors.DefaultRed;
        public override EventHandler LeftTextClick => HandleBackClick;
        private async void HandleBackClick(object sender, EventArgs e)
        {
            await NavPage.PopProviderAsync();
        }


        /// <summary>
        /// The trash icon shows only when HasNotifications is true, which is never the case during
        /// Loading; RefreshNavBar in the Loading and internalNotifications setters keeps the icon
        /// in step.
        /// </summary>
        public override string RightIcon => HasNotifications ? "trash_20.png" : null;
        public override EventHandler RightIconClick => HandleDeleteNotification;

        private async void HandleDeleteNotification(object sender, EventArgs e)
        {
            try
            {
                // Guards against a second tap starting another delete while one is running; the
                // handler is async void, so every failure has to be caught here.
                if (Loading) return;
                Loading = true;
                if (IsCovidChecked || IsPhonePayFreeChecked || IsAccountUpdaterChecked)
                {
                    GalnelorNotificationsRecordData recordData = localNotificationRecordData;
                    if (IsCovidChecked)
                    {
                        recordData.Covid19 = true;
                    }
                    if (IsPhonePayFreeChecked)
                    {
                        recordData.PhonePayFree = true;
                    }
                    if (IsAccountUpdaterChecked)
                    {
                        recordData.AccountUpdater = true;
                    }
                    // Saving runs on a thread-pool thread so the UI thread stays free while the
                    // setting service works.
                    var response = await Task.Run(async () =>
                    {
                        return await settingService.SaveNotifications(recordData);
                    });


                    // Assigning through the property runs its setter, which re-raises all
                    // visibility flags; the ticks are cleared afterwards so IsAllSelected is
                    // worked out from the new list.
                    internalNotifications = await notificationService.GetNotifications();

                    IsCovidChecked = false;
                    IsAccountUpdaterChecked = false;
                    IsPhonePayFreeChecked = false;
                }
            }
            catch (Exception ex)
            {
                LogError(ex, nameof(HandleDeleteNotification));
            }
            finally
            {
                // Runs on success and on failure, so the screen always leaves the loading state
                // and the nav bar is redrawn.
                Loading = false;
            }
        }


        /// <summary>
        /// Every derived flag reads from this value, so each assignment must raise changes for all
        /// three types, the aggregate flags and the nav bar; otherwise bound views would keep
        /// showing stale values.
        /// </summary>
        private InternalNotifications internalNotifications
        {
            get => _internalNotifications;
            set
            {
                this.SetProperty(ref _internalNotifications, value);
                RefreshNotification(NotificationType.Covid19);
                RefreshNotification(NotificationType.PhonePayFree);
                RefreshNotification(NotificationType.AccountUpdater);
                RaisePropertyChanged(nameof(IsAllSelected));
                RaisePropertyChanged(nameof(HasNotifications));
                RaisePropertyChanged(nameof(NoNotificationVisible));
                RefreshNavBar();
            }
        }
        private InternalNotifications _internalNotifications;

        /// <summary>
        /// Uses the first entry of the matching type; a missing list or entry gives false.
        /// </summary>
        public bool IsCovidVisible => internalNotifications?.Notifications?.FirstOrDefault(e => e.NotificationType == NotificationType.Covid19)?.ShowNotification ?? default;
        /// <summary>
        /// True only when the entry exists and IsNotificationOpenedOnce is false. For example, a
        /// not-yet-opened entry gives true, an opened one false, and a missing entry makes null ==
        /// false, which is false.
        /// </summary>
        public bool IsCovidOpendOnce => internalNotifications?.Notifications?.FirstOrDefault(e => e.NotificationType == NotificationType.Covid19)?.IsNotificationOpenedOnce == false;

        public bool IsCovidChecked
        {
            get => _isCovidChecked;
            set
            {
                this.SetProperty(ref _isCovidChecked, value);
                RaisePropertyChanged(nameof(IsAllSelected));
            }
        }

        public bool IsPhonePayFreeVisible => internalNotifications?.Notifications?.FirstOrDefault(e => e.NotificationType == NotificationType.PhonePayFree)?.ShowNotification ?? default;
        public bool IsPhonePayFreeOpendOnce => internalNotifications?.Notifications?.FirstOrDefault(e => e.NotificationType == NotificationType.PhonePayFree)?.IsNotificationOpenedOnce == false;

        public bool IsPhonePayFreeChecked
        {
            get => _isPhonePayFreeChecked;
            set
            {
                this.SetProperty(ref _isPhonePayFreeChecked, value);
                RaisePropertyChanged(nameof(IsAllSelected));
            }
        }

        /// <summary>
        /// Also requires GetShowedDecliendTransaction() to be true, with null counted as false. It
        /// is read fresh on each get, but views are told about changes only through
        /// RefreshNotification.
        /// </summary>
        public bool IsAccountUpdaterVisible => (internalNotifications?.Notifications?.FirstOrDefault(e => e.NotificationType == NotificationType.AccountUpdater)?.ShowNotification ?? default) && (notificationService.GetShowedDecliendTransaction() ?? default);
        public bool IsAccountUpdaterOpendOnce => internalNotifications?.Notifications?.FirstOrDefault(e => e.NotificationType == NotificationType.AccountUpdater)?.IsNotificationOpenedOnce == false;
        public bool IsAccountUpdaterChecked
        {
            get => _isAccountUpdaterChecked;
            set
            {
                this.SetProperty(ref _isAccountUpdaterChecked, value);
                RaisePropertyChanged(nameof(IsAllSelected));
            }
        }

        /// <summary>
        /// Changing this re-raises HasNotifications, NoNotificationVisible and the nav bar, because
        /// all of them are forced to false or hidden while loading.
        /// </summary>
        public bool Loading
        {
            get => _loading;
            set
            {
                this.SetProperty(ref _loading, value);
                RaisePropertyChanged(nameof(HasNotifications));
                RaisePropertyChanged(nameof(NoNotificationVisible));
                RefreshNavBar();
            }
        }

        /// <summary>
        /// Only visible cards count. Example: Covid19 is visible and ticked and PhonePayFree is
        /// visible but not ticked, so the result is false. With no visible cards the result is
        /// true.
        /// </summary>
        public bool IsAllSelected
        {
            get
            {
                bool isAllSelected = true;

                if (IsCovidVisible)
                {
                    isAllSelected &= IsCovidChecked;
                }

                if (IsPhonePayFreeVisible)
                {
                    isAllSelected &= IsPhonePayFreeChecked;
                }

                if (IsAccountUpdaterVisible)
                {
                    isAllSelected &= IsAccountUpdaterChecked;
                }

                return isAllSelected;
            }
        }

        public bool HasNotifications
        {
            get
            {
                if (Loading) return false;

                return IsCovidVisible || IsAccountUpdaterVisible || IsPhonePayFreeVisible;
            }
        }
        /// <summary>
        /// Also false while loading, so during a load neither the list nor the empty-state message
        /// shows.
        /// </summary>
        public bool NoNotificationVisible
        {
            get
            {
                if (Loading) return false;
                return !HasNotifications;
            }
        }

        public Command ToggleCovidCheckCommand { get; }
        public Command CovidLinkClickCommand { get; }
        public Command CovidFirstOpenCommand { get; }

        public Command TogglePhoneFreePayCheckCommand { get; }
        public Command PhoneFreePayLinkClickCommand { get; }
        public Command PhoneFreePayFirstOpenCommand { get; }

        public Command ToggleAccountUpdaterCheckCommand { get; }
        public Command EnrollAccountUpdaterClickCommand { get; }
        public Command AccountUpdaterFirstOpenCommand { get; }

        public Command SelectAllCommand { get; }

        /// <summary>
        /// Reloads every time the page appears, so changes made elsewhere show up when the user
        /// comes back.
        /// </summary>
        public override void OnAppearing()
        {
            base.OnAppearing();

            InternalLoad();
        }

        /// <summary>
        /// If the settings load fails, the previous localNotificationRecordData (the default or an
        /// earlier load) is kept and the notification list is still fetched. Exceptions are logged
        /// and swallowed because the method is async void.
        /// </summary>
        private async void InternalLoad()
        {
            try
            {
                Loading = true;
                var loadResponse = await Task.Run(async () =>
                {
                    return await settingService.LoadNotifications();
                });
                if (loadResponse.IsSuccess)
                {
                    localNotificationRecordData = loadResponse.Data;
                }
                else
                {
                    LogMessage("Failed load notification from settings service", nameof(InternalLoad));
                }


                // A synchronous fetch, unlike the awaited GetNotifications used after deleting;
                // the assignment triggers the full refresh in the setter.
                internalNotifications = notificationService.GetInternalNotifications();
            }
            catch (Exception)
            {
                LogMessage("Failed notifications load", nameof(InternalLoad));
            }
            finally
            {
                Loading = false;
            }
        }


        /// <summary>
        /// Each toggle flips one tick, and the property setter then re-raises IsAllSelected.
        /// </summary>
        private void HandleToggleCovidCheck()
        {
            IsCovidChecked = !IsCovidChecked;
        }


        private void HandleTogglePhoneFreePayCheck()
        {
            IsPhonePayFreeChecked = !IsPhonePayFreeChecked;
        }


        private void HandleToggleAccountUpdaterCheck()
        {
            IsAccountUpdaterChecked = !IsAccountUpdaterChecked;
        }


        /// <summary>
        /// Opens a fixed page in the external browser; failures are reported by OpenLinkInBrowser.
        /// </summary>
        private void OpenCovidLink()
        {
            OpenLinkInBrowser("https://www.merchantservices.example/covid-19/");
        }
        /// <summary>
        /// Builds a prefilled email whose body includes the user's persisted email address.
        /// IUserService is resolved from the container each time the method is called.
        /// </summary>
        private async void OpenPhoneFreePayLink()
        {
            try
            {
                var userService = DIContainer.Instance.Resolve<IUserService>();
                var message = new EmailMessage
                {
                    To = new List<string> { "cs@merchantservices.example" },
                    Subject = "I want to use PhonePay Free",
                    Body = $"BelviLix Development, {userService.GetPersistedUserEmail()}"
                };
                await Email.ComposeAsync(message);
            }
            catch (FeatureNotSupportedException)
            {
                await DisplayAlert("", "Email is not supported on this device", "Done");
            }
            catch (Exception)
            {
                await DisplayAlert("", "An error occurred. Please contact customer support", "Done");
            }
        }
        private void HandleEnrollAccountUpdater()
        {
            OpenLinkInBrowser("https://www.merchantservices.example/blog-post/account-updater/");
        }

        /// <summary>
        /// Marks the first unopened entry of the given type as opened, updates it in the collection
        /// and persists the whole collection. The refresh and callback run even when no such entry
        /// exists, so views and the outside count are always re-queried.
        /// </summary>
        private async void HandleFirstOpenNotification(NotificationType notificationType)
        {
            NotificationInfo notification = internalNotifications.Notifications.FirstOrDefault(e => e.NotificationType == notificationType && (e.IsNotificationOpenedOnce == false));

            //We set the notification as Opened and refresh the view
            if (notification != null)
            {
                notification.IsNotificationOpenedOnce = true;
                internalNotifications.AddOrUpdateNotification(notification);
                await notificationService.PersistInternalNotifications(internalNotifications);
            }
            RefreshNotification(notificationType);
            refreshNumberOfNewNotification?.Invoke();
        }

        /// <summary>
        /// Covers the three known types; any other value does nothing.
        /// </summary>
        private void RefreshNotification(NotificationType notificationType)
        {
            switch (notificationType)
            {
                case NotificationType.Covid19:
                    RaisePropertyChanged(nameof(IsCovidVisible));
                    RaisePropertyChanged(nameof(IsCovidOpendOnce));
                    CovidFirstOpenCommand?.ChangeCanExecute();
                    break;
                case NotificationType.AccountUpdater:
                    RaisePropertyChanged(nameof(IsAccountUpdaterVisible));
                    RaisePropertyChanged(nameof(IsAccountUpdaterOpendOnce));
                    AccountUpdaterFirstOpenCommand?.ChangeCanExecute();
                    break;
                case NotificationType.PhonePayFree:
                    RaisePropertyChanged(nameof(IsPhonePayFreeVisible));
                    RaisePropertyChanged(nameof(IsPhonePayFreeOpendOnce));
                    PhoneFreePayFirstOpenCommand?.ChangeCanExecute();
                    break;
            }
        }


        /// <summary>
        /// The Uri constructor throws on a malformed string, which is caught here and shown as the
        /// general error alert. External mode hands the link to the system browser.
        /// </summary>
        private async void OpenLinkInBrowser(string uri)
        {
            try
            {
                Uri url = new Uri(uri);
                if (url != null)
                {
                    await Browser.OpenAsync(url, BrowserLaunchMode.External);
                }
            }
            catch (Exception)
            {
                await DisplayAlert("", "An error occurred. Please contact customer support", "Done");
            }
        }

        /// <summary>
        /// Works like a toggle. If every visible card is ticked, all ticks are cleared. Otherwise
        /// exactly the visible cards are ticked. Example: Covid19 is visible and ticked,
        /// AccountUpdater is visible and not ticked, and PhonePayFree is hidden; IsAllSelected is
        /// false, so Covid19 and AccountUpdater become ticked and PhonePayFree stays unticked. With
        /// nothing visible, IsAllSelected is true, so all ticks are cleared.
        /// </summary>
        private void HandleSelectAll()
        {
            if (IsAllSelected)
            {
                IsCovidChecked = false;
                IsPhonePayFreeChecked = false;
                IsAccountUpdaterChecked = false;
            }
            else
            {
                IsCovidChecked = IsCovidVisible;
                IsPhonePayFreeChecked = IsPhonePayFreeVisible;
                IsAccountUpdaterChecked = IsAccountUpdaterVisible;
            }
        }
    }
}
