/*
 * Serves as the common base for the app's view models: it raises property change notifications,
 * holds the nav-bar settings a page reads, and offers alert, error, toast, logging and navigation
 * helpers. Services come from DIContainer.Instance on every read, except the view-model resolver,
 * which is resolved once and kept. Dispose clears every PropertyChanged subscriber and then calls
 * OnManagedDispose, the hook subclasses override to release their own subscriptions. Alerts go to
 * the topmost page on the current navigation stack that IsSubclassOrDerivedclass relates to this
 * model's type, and show nothing when there is no such page. The brand icon handler resets the
 * view-model scope and chooses a new root screen by the scope's name.
 */
using Acr.UserDialogs;
using BelviLix.Common;
using BelviLix.ExternalSDK;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

using Xamarin.Forms;

namespace BelviLix
{
    public class BaseViewModel : INotifyPropertyChanged, IDisposable, INavigableViewModel
    {
        /// <summary>
        /// Backing field for Busy, written only through SetProperty so bindings hear every real
        /// change.
        /// </summary>
        private bool busy;

        /// <summary>
        /// Both back-button hooks report false unless a subclass overrides them.
        /// </summary>
        public virtual Task<bool> OnBackButton() => Task.FromResult(false);

        public virtual bool OnBackButtonClick() => false;

        /// <summary>
        /// Set once by Dispose(bool); IsDisposed lets subclasses skip work on a model that has
        /// already been disposed.
        /// </summary>
        private bool disposedValue = false;
        protected bool IsDisposed => disposedValue;
        /// <summary>
        /// Runs the subclass hook OnBeforeHandleCancelClick first, while the SDK interface is still
        /// open, and only then closes that interface.
        /// </summary>
        protected async void Handle_CancelClick(object sender, EventArgs a)
        {
            OnBeforeHandleCancelClick();
            SDKUserInterfaceManager.Instance.CloseSDKUserInterface();
        }


        public bool IsIOS => Device.RuntimePlatform == Device.iOS;
        /// <summary>
        /// Any platform other than iOS counts as Android here, so other runtime platforms also read
        /// true.
        /// </summary>
        public bool IsAndroid => !IsIOS;

        protected virtual void OnBeforeHandleCancelClick()
        { }

        /// <summary>
        /// Brand icon defaults are a 24 by 24 image from Images.LogoBrand; subclasses override
        /// these to change the nav-bar logo.
        /// </summary>
        public virtual int BrandIconWidth => 24;

        public virtual int BrandIconHeight => 24;

        public virtual string BrandIconFileName => Images.LogoBrand;

        /// <summary>
        /// A new delegate wrapping HandleBrandIconClick is made on each read; delegates compare
        /// equal by target and method, so a handler added from one read can be removed with
        /// another.
        /// </summary>
        public EventHandler BrandIconClick => new EventHandler(HandleBrandIconClick);

        public virtual bool IsBrandIconClickEnabled => true;

        // Whether the view model runs the lifecycle of the content views it hosts; the newer keyed flow's base says it does not.
        public virtual bool WillHandleContetViewLifecycle => true;

        /// <summary>
        /// What the page does to go back, when its host sets one; the newer keyed flow runs it when its result popup closes.
        /// </summary>
        public Func<Task> BackActionAsync { get; set; }

        /// <summary>
        /// The nav-bar slot properties default to null, default colors, false and zero; subclasses
        /// fill the slots they use.
        /// </summary>
        public virtual string LeftIcon { get; }
        public virtual Color LeftIconColor { get; }
        public virtual EventHandler LeftIconClick { get; }

        public virtual string LeftText { get; }
        public virtual Color LeftTextColor { get; }
        public virtual bool LeftTextAllCaps { get; }
        public virtual EventHandler LeftTextClick { get; }
        public virtual string LeftCustomFontFamily { get; }
        public virtual double LeftCustomFontSize { get; }

        public virtual string RightText { get; }
        public virtual Color RightTextColor { get; }
        public virtual bool RightTextAllCaps { get; }
        public virtual EventHandler RightTextClick { get; }


        public virtual string RightIcon { get; }
        public virtual Color RightIconColor { get; }
        public virtual EventHandler RightIconClick { get; }


        public virtual string RightIcon_2 { get; }
        public virtual Color RightIconColor_2 { get; }
        public virtual EventHandler RightIconClick_2 { get; }

        public virtual string RightIcon_3 { get; }
        public virtual Color RightIconColor_3 { get; }
        public virtual EventHandler RightIconClick_3 { get; }


        public virtual string RightIconWithLeftText { get; }
        public virtual Color RightIconWithLeftTextColor { get; }
        public virtual EventHandler RightIconWithLeftTextClick { get; }

        /// <summary>
        /// The nav-bar properties raise no change notifications, so this is the call that hands
        /// this model back to NavPage.SetState after they change.
        /// </summary>
        protected void RefreshNavBar() => NavPage.SetState(this);

        public virtual Color NavigationBarSeparatorColor
        {
            get
            {
                // Black with alpha 114 × 0.6699… cast to int, which truncates 76.38 to 76 out of
                // 255.
                return Color.FromRgba((byte)0, (byte)0, (byte)0, (int)(114.0 * 0.669999730587006));
            }
        }

        public virtual IOneDigitIndicator RightIconIndicator { get; } = null;

        /// <summary>
        /// The separator is hidden unless a subclass overrides this.
        /// </summary>
        public virtual bool HideNavigationBarSeparator { get; } = true;

        /// <summary>
        /// Setting the same value again raises no PropertyChanged, because SetProperty returns
        /// early on equality.
        /// </summary>
        public bool Busy
        {
            get => busy;
            set => SetProperty(ref busy, value, nameof(Busy));
        }

        /// <summary>
        /// Replaces the first handler in prop's invocation list with value and keeps the rest. For
        /// prop = A then B and value C, the result is B then C; for a single handler A it is just
        /// C; for a null prop it is just value.
        /// </summary>
        public void SetDelegate<T>(ref Action<T> prop, Action<T> value)
        {
            if (prop == null)
            {
                prop = (Action<T>)Delegate.Combine(prop, value);
            }
            else
            {
                var currenMethod = prop.GetInvocationList()[0];
                prop = (Action<T>)Delegate.Remove(prop, (Action<T>)currenMethod);
                prop = (Action<T>)Delegate.Combine(prop, value);
            }
        }



        /// <summary>
        /// Private backing event behind the explicit PropertyChanged accessors, so Dispose can drop
        /// every subscriber at once by setting it to null.
        /// </summary>
        private event PropertyChangedEventHandler _propertyHandler;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                _propertyHandler += value;
            }

            remove
            {
                _propertyHandler -= value;
            }
        }

        /// <summary>
        /// Compares with object.Equals, so value types are boxed and references use their Equals
        /// override. On a match nothing is written, no event is raised and false is returned. When
        /// propertyName is omitted, the calling property's name fills it.
        /// </summary>
        protected bool SetProperty<T>(ref T prop, T value, [CallerMemberName] string propertyName = "")
        {
            if (Equals(prop, value))
                return false;

            prop = value;
            RaisePropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// With no subscribers, or after Dispose has cleared them, this does nothing.
        /// </summary>
        protected void RaisePropertyChanged([CallerMemberName] string propertyName = "")
        {
            _propertyHandler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = "") => RaisePropertyChanged(propertyName);

        public virtual void OnManagedDispose()
        { }

        /// <summary>
        /// The body runs at most once, because a second call finds disposedValue set and returns.
        /// With disposing false only the flag is set.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Subscribers are dropped before OnManagedDispose, so a property change raised
                    // inside that hook reaches no one.
                    _propertyHandler = null;

                    OnManagedDispose();
                }

                disposedValue = true;
            }
        }

        // Tento kód je přidán pro správnou implementaci vzoru zaručujícího zrušení prostředku.
        public void Dispose()
        {
            // Neměňte tento kód. Kód pro vyčištění zadejte do metody Dispose(bool disposing) výše.
            Dispose(true);
        }

        /// <summary>
        /// Raised by the base OnAppearing and OnDisappearing; an override that does not call the
        /// base method stops these events.
        /// </summary>
        public event Action OnAppearingEvent;
        public event Action OnDisappearingEvent;

        public virtual void OnWillBecomeVisibleAfterPop(object data)
        { }
        public virtual void OnAppearing() { OnAppearingEvent?.Invoke(); }
        public virtual void OnDisappearing() { OnDisappearingEvent?.Invoke(); }

        public virtual void OnDisappearingByNavigation()
        { }

        /// <summary>
        /// Called once the page of this model has been popped off the navigation stack.
        /// </summary>
        public virtual void OnPopped()
        { }



        /// <summary>
        /// Guards both DisplayError overloads: while one error popup is awaited, further calls
        /// return at once without showing anything.
        /// </summary>
        bool displayingError;

        protected async Task DisplayError(string message, string buttonText)
        {
            if (displayingError)
                return;

            displayingError = true;

            // The popup service is resolved on every call. Any exception from showing it is
            // swallowed, and finally clears the guard so a later error can show again.
            var popup = DIContainer.Instance.Resolve<IErrorPopup>();
            try
            {
                await popup.DisplayAlert(message, buttonText);
            }
            catch (Exception)
            { }
            finally
            {
                displayingError = false;
            }
        }

        /// <summary>
        /// Same guard and exception handling as the overload above, with action passed on to the
        /// popup's DisplayAlert.
        /// </summary>
        protected async Task DisplayError(string message, string buttonText, ActionAfterClosePopupDelegate action)
        {
            if (displayingError)
                return;

            displayingError = true;

            var popup = DIContainer.Instance.Resolve<IErrorPopup>();
            try
            {
                await popup.DisplayAlert(message, buttonText, action);
            }
            catch (Exception)
            { }
            finally
            {
                displayingError = false;
            }
        }

        /// <summary>
        /// The caller attributes fill in the calling method and line; when the container gives back
        /// a null logger, nothing is logged.
        /// </summary>
        protected void LogError(Exception ex, [CallerMemberName]string callingMethod = "unknown method", [CallerLineNumber] int lineNumber = -1)
        {
            Logger?.LogError(ex, callingMethod, lineNumber);
        }

        public void LogMessage(string message, [CallerMemberName]string callingMethod = "unknown method", [CallerLineNumber] int lineNumber = -1)
        {
            Logger?.LogMessage(message, callingMethod, lineNumber);
        }

        public void LogCriticalMessage(string message, [CallerMemberName]string callingMethod = "unknown method", [CallerLineNumber] int lineNumber = -1)
        {
            // Same as LogMessage, with the text prefixed by "CRITICAL - ".
            Logger?.LogMessage("CRITICAL - " + message, callingMethod, lineNumber);
        }

        /// <summary>
        /// The page is looked up before the delay; when no matching page is on the stack, the
        /// method returns without showing anything.
        /// </summary>
        protected async Task DisplayAlert(string title, string message, string okText)
        {
            var lastPage = GetLastPageForThisViewModel();

            //there may be a race condition - alert does not appear after keyboard is hidden
            await Task.Delay(50);

            if (lastPage != null)
            {
                await lastPage.DisplayAlert(title, message, okText);
            }
        }

        protected Task DisplayAlert(string title, string message) => DisplayAlert(title, message, "Ok");

        /// <summary>
        /// The message of a failed result, or of the error it carries.
        /// </summary>
        protected string GetErrorMessage(BelviLix.Domain.ServiceResult result) => result.ErrorMessage?.Message ?? result.Exception?.Message;

        /// <summary>
        /// Returns the user's choice from the page's alert, and false both for cancel and when no
        /// matching page was found.
        /// </summary>
        protected async Task<bool> DisplayAlert(string title, string message, string okText, string cancelText)
        {
            var lastPage = GetLastPageForThisViewModel();

            //there may be a race condition - alert does not appear after keyboard is hidden
            await Task.Delay(50);

            if (lastPage != null)
            {
                return await lastPage.DisplayAlert(title, message, okText, cancelText);
            }
            return false;
        }

        /// <summary>
        /// Takes the current navigation page from the Detail of a CKMasterDetailsPage root, or from
        /// the root itself when it is a CKNavigationPage. LastOrDefault then picks the matching
        /// page nearest the top of that stack.
        /// </summary>
        private Page GetLastPageForThisViewModel()
        {
            var rootMainPage = Xamarin.Forms.Application.Current?.MainPage;
            if (rootMainPage != null)
            {
                CKNavigationPage currentNavigationPage;
                var masterDetailPage = rootMainPage as CKMasterDetailsPage;
                if (masterDetailPage != null)
                {
                    currentNavigationPage = masterDetailPage.Detail as CKNavigationPage;
                }
                else
                {
                    currentNavigationPage = rootMainPage as CKNavigationPage;
                }

                if (currentNavigationPage != null)
                {
                    // Returns null without logging when the stack holds no page that
                    // IsSubclassOrDerivedclass matches against this view model's type.
                    return currentNavigationPage.Navigation.NavigationStack.LastOrDefault(e => e.GetType().IsSubclassOrDerivedclass(GetType()));
                }
            }

            // Reached only when there is no main page or it yields no CKNavigationPage.
            LogMessage($"Page for {GetType()} is not in navigation stack");
            return null;

        }

        /// <summary>
        /// Marshals to the main thread, so it can be called from background work; the toast is
        /// always red and shown at the top.
        /// </summary>
        protected void DisplayToast(string message)
        {
            Xamarin.Forms.Device.BeginInvokeOnMainThread(
                       () =>
                       {
                           ToastProvider.ShowToast(message, Colors.DefaultRed, ToastPosition.Top);
                       });
        }

        /// <summary>
        /// Each of these properties asks the container again on every read, so hold the result in a
        /// local when using it several times in a row.
        /// </summary>
        private ILogger Logger => DIContainer.Instance.Resolve<ILogger>();
        public IPageResolver PageResolver => DIContainer.Instance.Resolve<IPageResolver>();
        public INavigationPage NavPage => DIContainer.Instance.Resolve<INavigationPage>();
        public INavigationFactory NavFactory => DIContainer.Instance.Resolve<INavigationFactory>();
        public IEntryScreenUser App => DIContainer.Instance.Resolve<IEntryScreenUser>();
        public IToastProvider ToastProvider => DIContainer.Instance.Resolve<IToastProvider>();
        public IPlatformKeyboardConfiguration PlatformKeyboardConfiguration => DIContainer.Instance.Resolve<IPlatformKeyboardConfiguration>();

        ViewModelResolver _viewModelResolver;
        /// <summary>
        /// Unlike the properties above, the resolver is resolved on first use and kept for the life
        /// of this model.
        /// </summary>
        public ViewModelResolver ViewModelResolver => _viewModelResolver ?? (_viewModelResolver = DIContainer.Instance.Resolve<ViewModelResolver>());

        /// <summary>
        /// Hands the call to ViewModelResolver with this model as the requester; the returned bool
        /// comes straight from it.
        /// </summary>
        protected bool ResolveViewModel<T>(out T resolved, Action<Autofac.ContainerBuilder> customScopeRegistration = null, params Autofac.Core.Parameter[] prms) where T : BaseViewModel
        {
            return ViewModelResolver.ResolveViewModel<T>(this, out resolved, customScopeRegistration, prms);
        }





        protected void CloseKeyboard()
        {
            DependencyService.Get<ICommonPlatformService>().CloseKeyboard();
        }



        public async Task DisplaySuccessfullResultPopup(string message, string refNumber = null, ActionAfterClosePopupDelegate actionAfterClosePopup = null)
        {
            await DisplayResultPopup(true, message, refNumber, actionAfterClosePopup);
        }

        public async Task DisplayErrorResultPopup(string message, string refNumber = null, ActionAfterClosePopupDelegate actionAfterClosePopup = null)
        {
            await DisplayResultPopup(false, message, refNumber, actionAfterClosePopup);
        }

        private async Task DisplayResultPopup(bool isSuccessfull, string message, string refNumber = null, ActionAfterClosePopupDelegate actionAfterClosePopup = null)
        {
            // The model of a result popup may not open another result popup; this throws instead.
            if (this is ResultPopupViewModel)
                throw new InvalidOperationException("This is already ResultPopupViewModel");

            // The popup page is pushed as a modal on the navigation page, and the returned task
            // completes when that push does.
            var vm = ResultPopupViewModel.Create(isSuccessfull, message, refNumber, actionAfterClosePopup);

            var page = new ResultPopupPage(vm);
            await NavPage.PushProviderModalAsync(page);
        }

        const string NEW_TRANSACTION_SCOPE = "new-transaction";
        const string CUSTOMERS_SCOPE = "customers";
        const string BATCHES_SCOPE = "batches";
        const string SETTNIGS_SCOPE = "settings";
        const string RECURRING_SCHEDULE_SCOPE = "recurring-schedule";

        /// <summary>
        /// Does nothing when the brand icon is disabled or this model's type starts its scope.
        /// Otherwise it reads the scope name, resets the scope and picks a new root by name. For
        /// example, in "customers" CustomerAdvancedOptionViewModel pops back to
        /// CustomerNewTransactionViewModel, while any other model there makes a fresh
        /// CustomersViewModel page the root.
        /// </summary>
        protected void HandleBrandIconClick(object sender, EventArgs a)
        {
            if (IsBrandIconClickEnabled && !ViewModelResolver.IsStartOfScope(GetType()))
            {
                // Read before ResetScope, so the name is that of the scope this model was in.
                var currentScope = ViewModelResolver.GetScopeForViewModelType<BaseViewModel>(this);

                ViewModelResolver.ResetScope();

                if (!string.IsNullOrEmpty(currentScope))
                {
                    var currentType = GetType();

                    switch (currentScope)
                    {
                        case NEW_TRANSACTION_SCOPE:
                            {
                                // From AdvancedOptionsViewModel the home screen becomes the root;
                                // from any other model in this scope, transaction history does.
                                if (currentType == typeof(AdvancedOptionsViewModel))
                                {
                                    if (ViewModelResolver.ResolveStartViewModel<HomeViewModel>(out var homeViewModel))
                                    {
                                        var page = PageResolver.Resolve(homeViewModel);
                                        App.UseRootScreen(page, false);
                                    }
                                }
                                else
                                {
                                    if (ViewModelResolver.ResolveStartViewModel<TransactionHistoryViewModel>(out var transactionHistoryViewModel))
                                    {
                                        var page = PageResolver.Resolve(transactionHistoryViewModel);
                                        App.UseRootScreen(page, false);
                                    }
                                }
                            }
                            break;
                        case CUSTOMERS_SCOPE:
                            {
                                if (currentType == typeof(CustomerAdvancedOptionViewModel))
                                {
                                    // This pop is not awaited, so the handler returns before the
                                    // navigation finishes.
                                    NavPage.PopToProviderAsync<CustomerNewTransactionViewModel>();
                                }
                                else
                                {
                                    if (ViewModelResolver.ResolveStartViewModel<CustomersViewModel>(out var customersViewModel))
                                    {
                                        var page = PageResolver.Resolve(customersViewModel);
                                        App.UseRootScreen(page, false);
                                    }
                                }
                            }
                            break;
                        case RECURRING_SCHEDULE_SCOPE:
                            {
                                if (currentType == typeof(RecurringScehduleCustomerAdvancedOptionsViewModel))
                                {
                                    NavPage.PopProviderAsync();
                                }
                                else
                                {
                                    if (ViewModelResolver.ResolveStartViewModel<RecurringSchedulesViewModel>(out var recurringScheduleViewModel))
                                    {
                                        var page = PageResolver.Resolve(recurringScheduleViewModel);
                                        App.UseRootScreen(page, false);
                                    }
                                }
                            }
                            break;
                        case BATCHES_SCOPE:
                            {
                                if (ViewModelResolver.ResolveStartViewModel<BatchListViewModel>(out var batchListViewModel))
                                {
                                    var page = PageResolver.Resolve(batchListViewModel);
                                    App.UseRootScreen(page, false);
                                }
                            }
                            break;
                        case SETTNIGS_SCOPE:
                            {
                                if (ViewModelResolver.ResolveStartViewModel<SettingsViewModel>(out var settingsViewModel))
                                {
                                    var page = PageResolver.Resolve(settingsViewModel);
                                    App.UseRootScreen(page, false);
                                }
                            }
                            break;
                        // An unrecognised scope name passes null to UseRootScreen.
                        default:
                            {
                                App.UseRootScreen(null, false);
                            }
                            break;
                    }
                }
                else
                {
                    // With no scope name, the transaction history screen becomes the root.
                    if (ViewModelResolver.ResolveStartViewModel<TransactionHistoryViewModel>(out var viewModel))
                    {
                        var page = PageResolver.Resolve(viewModel);
                        App.UseRootScreen(page, false);
                    }
                }
            }
        }

        /// <summary>
        /// Runs action on the main thread only on Android; on other platforms it is dropped, not
        /// run.
        /// </summary>
        public void Android_InvokeOnMainThread(Action action)
        {
            InvokeOnMainThread(
                () => Device.RuntimePlatform == Device.Android,
                action);
        }

        public void iOS_InvokeOnMainThread(Action action)
        {
            InvokeOnMainThread(
                () => Device.RuntimePlatform == Device.iOS,
                action);
        }

        /// <summary>
        /// The navigation of the app's navigation page: its stack and its modals (popups are
        /// shown as modals).
        /// </summary>
        public INavigation Navigation => (NavPage as Page)?.Navigation;

        /// <summary>
        /// Leaves this screen: pops it off the navigation page.
        /// </summary>
        protected Task GoBackAsync() => NavPage.PopProviderAsync();

        /// <summary>
        /// Shell navigation to a route; the Xamarin.Forms app runs no Shell, so there it goes nowhere.
        /// </summary>
        protected Task GoToAsync(string route) => Shell.Current?.GoToAsync(route) ?? Task.CompletedTask;

        /// <summary>
        /// Shows the view model's page as a modal.
        /// </summary>
        protected Task PushModalAsync(BaseViewModel viewModel) => NavPage.PushProviderModalAsync(PageResolver.Resolve(viewModel));

        /// <summary>
        /// Queues action with BeginInvokeOnMainThread, so it runs later even when called on the
        /// main thread; a null action is skipped when the queued call runs.
        /// </summary>
        void InvokeOnMainThread(Func<bool> predicate, Action action)
        {
            if (predicate())
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    action?.Invoke();
                });
            }
        }
    }
}
