/*
 * Navigation page that copies the current view model's navigation-bar settings into its own
 * read-only properties and tells listeners when to redraw them. The setup methods wait 200 ms,
 * reset the shared _beganUpdate counter and copy every bar value with InternalSetState.
 * InternalEndUpdate then raises one change notification for each bar property in a single burst.
 * The push and pop handlers run on the main thread, log the new top page type and refresh the back
 * or menu state. The brand icon's click handler either pops a page or toggles the master-details
 * menu, depending on WillPop.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using Xamarin.Essentials;
using Xamarin.Forms;

using BelviLix.Domain;

using Acr.UserDialogs;
using Permission = Xamarin.Essentials.Permissions;

namespace BelviLix
{
    public partial class CKNavigationPage : NavigationPage, BelviLix.INavigationPage, BelviLix.INavigableViewModel, BelviLix.INavigationBarElements
    {
        /// <summary>
        /// Used only for logging: assigning a type writes its name to the logger and stores
        /// nothing.
        /// </summary>
        private Type CurrentViewModelType {
            set => Logger?.LogMessage("New Page = " + value.Name);
        }

        /// <summary>
        /// True when the top page is not a TransparentPage and the stack holds more than one page.
        /// AfterPopNavUpdate recomputes it.
        /// </summary>
        public bool WillPop { get; private set; }

        public event Action OnPoppedModal;
        public event Action OnPushedModal; // NEW FOR NAVIGATIONPAGE

        /// <summary>
        /// Asks the platform service for a bar height and applies it through the Android AppCompat
        /// setting only when the value is positive. A zero or negative height leaves the default in
        /// place.
        /// </summary>
        private void Ctor_TrySetNavBarHeight_DroidSDK() {
            try {
                var absPlatform = DependencyService.Get<BelviLix.ILifecycleAbstract>();
                var navBarHeight = absPlatform.GetNavigationBarHeightForDir();
                // It should end up being 148 for the Pixel 2
                if (navBarHeight > 0)
                    Xamarin.Forms.PlatformConfiguration.AndroidSpecific.AppCompat.NavigationPage.SetBarHeight(this, navBarHeight);
            } catch (Exception ex) {
                // Best effort attempt
                Logger?.LogError(ex);
            }
        }

        /// <summary>
        /// Work is queued on the main thread. The new page's type is logged, the post-push update
        /// runs, and subscribers to OnPushedModal are notified last.
        /// </summary>
        private void PushedHandler(object sender, NavigationEventArgs e) { // NEW FOR NAVIGATIONPAGE
            Device.BeginInvokeOnMainThread(() =>
            {
                CurrentViewModelType = e.Page.GetType();
                AfterPushNavUpdate(); // need this for chaining NavigationPage's
                OnPushedModal?.Invoke();
            });
        }
        /// <summary>
        /// The popped page's view model is captured first, so it can still be notified after
        /// ExecutePageRemoved has marked the page as removed.
        /// </summary>
        private void PoppedHandler(Object sender, NavigationEventArgs e) {
            Device.BeginInvokeOnMainThread(() =>
            {
                var currentPageViewModel = (e.Page as BindablePage)?.GetBaseViewModel();
                ExecutePageRemoved(e.Page);
                // A null or empty stack falls back to logging TransparentPage.
                CurrentViewModelType = (Navigation.NavigationStack ?? new List<Page>()).LastOrDefault()?.GetType() ?? typeof(TransparentPage);
                AfterPopNavUpdate();
                // OnPopped runs after the stack state and brand icon are refreshed, so the view
                // model sees the updated WillPop.
                currentPageViewModel?.OnPopped(); // OnPopped is set at .BeforePopRequested handler. Put it here for NavigationPage's
                OnPoppedModal?.Invoke();
            });
        }

        private event PropertyChangedEventHandler _propertyHandler;
        public event Action<Page> OnBeforePush;
        public event Action<Page> OnBeforePop;
        /// <summary>
        /// Each added handler raises _beganUpdate and each removed handler lowers it. While the
        /// counter is above zero, InternalEndUpdate raises nothing.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged {
            add {
                _propertyHandler += value;
                System.Threading.Interlocked.Increment(ref _beganUpdate);
            }
            remove {
                _propertyHandler -= value;
                System.Threading.Interlocked.Decrement(ref _beganUpdate);
                InternalEndUpdate(false);
            }
        }

        /// <summary>
        /// Raises a change notification only when the value really changes. Setting a property to
        /// its current value does nothing.
        /// </summary>
        private void SetProperty<T>(ref T prop, T value, [CallerMemberName] string propertyName = "") {
            if (EqualityComparer<T>.Default.Equals(prop, value))
                return;

            prop = value;
            RaisePropertyChanged(propertyName);
        }

        private void RaisePropertyChanged(string propertyName) => _propertyHandler?.Invoke(this, new PropertyChangedEventArgs(propertyName));


        /// <summary>
        /// These bar properties have private auto-setters that raise no notification.
        /// InternalEndUpdate announces them all at once after InternalSetState fills them.
        /// </summary>
        public int BrandIconWidth { get; private set; }
        public int BrandIconHeight { get; private set; }
        public string BrandIconFileName { get; private set; }
        public EventHandler BrandIconClick { get; private set; }
        public string LeftIcon { get; private set; }
        public Color LeftIconColor { get; private set; }
        public EventHandler LeftIconClick { get; private set; }
        public string RightIcon { get; private set; }
        public Color RightIconColor { get; private set; }
        public EventHandler RightIconClick { get; private set; }
        public IOneDigitIndicator RightIconIndicator { get; private set; }
        public string RightIcon_2 { get; private set; }
        public Color RightIconColor_2 { get; private set; }
        public EventHandler RightIconClick_2 { get; private set; }
        public IOneDigitIndicator RightIcon2Indicator { get; private set; }
        public string RightIcon_3 { get; private set; }
        public Color RightIconColor_3 { get; private set; }
        public EventHandler RightIconClick_3 { get; private set; }
        public string LeftText { get; private set; }
        public Color LeftTextColor { get; private set; }
        public EventHandler LeftTextClick { get; private set; }
        public string RightText { get; private set; }
        public Color RightTextColor { get; private set; }
        public EventHandler RightTextClick { get; private set; }
        public string RightIconWithLeftText { get; private set; }
        public EventHandler RightIconWithLeftTextClick { get; private set; }
        public Color RightIconWithLeftTextColor { get; private set; }
        public bool HideNavigationBarSeparator { get; private set; }
        public Color NavigationBarSeparatorColor { get; private set; }

        public string NavBrandIcon {
            get => BrandIconFileName;
            // The backing value changes only when the queued action runs, so reading NavBrandIcon
            // right after setting it can still return the old file name.
            set => Device.BeginInvokeOnMainThread(() => BrandIconFileName = value);
        }

        public CKMasterDetailsPage MasterDetailsPage {
            get => masterDetailsPage;
            set => Device.BeginInvokeOnMainThread(() =>
            {
                masterDetailsPage = value;
                // The click handler closes over the page passed to this setter, so later toggles
                // act on that page and not on whatever the field holds afterwards.
                BrandIconClick = async (o, args) =>
                {
                    await PopOrToggleMenu();

                    async Task PopOrToggleMenu() {
                        // A TransparentPage on top always toggles the menu, even when a pop would
                        // otherwise apply.
                        var thisIsViewModelPage = !(Navigation.NavigationStack.Last() is TransparentPage);
                        if (thisIsViewModelPage) {
                            if (WillPop) {
                                // The icon flips before the awaited pop so the bar reacts at once.
                                // After the await it follows WillPop, which the pop handlers
                                // recompute.
                                BrandIconFileName = "ck_brand_menu"; // Sets to Menu IMMEDIATELY, not waiting until it's actually popped
                                await PopAsync();
                                BrandIconFileName = WillPop ? "ck_brand_back" : "ck_brand_menu"; // Follows the current pop state
                            } else {
                                // Before closing an open menu, the page the navigation service
                                // reports as current is made current again. Then IsPresented is
                                // flipped.
                                if (value.IsPresented)
                                    await SetCurrentAsync(await DependencyService.Get<INavigationService>().GetCurrentBindablePageAsync());
                                value.IsPresented = !value.IsPresented;
                            }
                        } else {
                            if (value.IsPresented)
                                await SetCurrentAsync(await DependencyService.Get<INavigationService>().GetCurrentBindablePageAsync());
                            value.IsPresented = !value.IsPresented;
                        }
                    }
                };
            });
        }


        private void InternalEndUpdate(bool raisePropertyChanged) {
            // Stays silent unless notification was requested, someone is listening and the counter
            // is not above zero. CompareExchange with 0 and 0 reads the counter atomically without
            // changing it.
            if (!raisePropertyChanged || _propertyHandler == null || Interlocked.CompareExchange(ref _beganUpdate, 0, 0) > 0)
                return;

            RaisePropertyChanged(nameof(BrandIconWidth));
            RaisePropertyChanged(nameof(BrandIconHeight));
            RaisePropertyChanged(nameof(BrandIconFileName));
            RaisePropertyChanged(nameof(BrandIconClick));
            RaisePropertyChanged(nameof(LeftIcon));
            RaisePropertyChanged(nameof(LeftIconColor));
            RaisePropertyChanged(nameof(LeftIconClick));
            RaisePropertyChanged(nameof(RightIcon));
            RaisePropertyChanged(nameof(RightIconColor));
            RaisePropertyChanged(nameof(RightIconClick));
            RaisePropertyChanged(nameof(RightIconIndicator));
            RaisePropertyChanged(nameof(RightIcon_2));
            RaisePropertyChanged(nameof(RightIconColor_2));
            RaisePropertyChanged(nameof(RightIconClick_2));
            RaisePropertyChanged(nameof(RightIcon2Indicator));
            RaisePropertyChanged(nameof(RightIcon_3));
            RaisePropertyChanged(nameof(RightIconColor_3));
            RaisePropertyChanged(nameof(RightIconClick_3));
            RaisePropertyChanged(nameof(LeftText));
            RaisePropertyChanged(nameof(LeftTextColor));
            RaisePropertyChanged(nameof(LeftTextClick));
            RaisePropertyChanged(nameof(RightText));
            RaisePropertyChanged(nameof(RightTextColor));
            RaisePropertyChanged(nameof(RightTextClick));
            RaisePropertyChanged(nameof(RightIconWithLeftText));
            RaisePropertyChanged(nameof(RightIconWithLeftTextClick));
            RaisePropertyChanged(nameof(RightIconWithLeftTextColor));
            RaisePropertyChanged(nameof(HideNavigationBarSeparator));
            RaisePropertyChanged(nameof(NavigationBarSeparatorColor));
        }

        /// <summary>
        /// A BindablePage gets its view model's OnDisappearing called and is flagged as removed.
        /// Any other page type is ignored.
        /// </summary>
        private void ExecutePageRemoved(Page page) {
            var bp = page as BindablePage;
            bp?.GetBaseViewModel()?.OnDisappearing();
            if (bp != null) bp.ExecutablePageRemoved = true; // Bug Fix. OnDisappearing does not fire on Master-Details
        }

        private void AfterPopNavUpdate() {
            // For example, a stack of a root page and a details page gives true and the back icon.
            // A single page, or a TransparentPage on top, gives false and the menu icon.
            WillPop = !(Navigation.NavigationStack.LastOrDefault() is TransparentPage) && Navigation.NavigationStack.Count > 1;
            BrandIconFileName = WillPop
                ? "ck_brand_back"
                : "ck_brand_menu";
        }

        /// <summary>
        /// Both overloads start the async setup without awaiting it, so callers return before the
        /// 200 ms delay finishes.
        /// </summary>
        public async void SetupNavigation(INavigableViewModel viewModel, bool raisePropertyChanged) => InternalSetupNavigation(viewModel, raisePropertyChanged);
        /// <summary>
        /// A page that is not a BindablePage yields a null view model, and the setup then does
        /// nothing after its delay.
        /// </summary>
        public async void SetupNavigation(Page page, bool raisePropertyChanged) => InternalSetupNavigation((page as BindablePage)?.GetBaseViewModel(), raisePropertyChanged);
        private async void InternalSetupNavigation(INavigableViewModel maybeViewModel, bool raisePropertyChanged) {
            await Task.Delay(200);
            if (maybeViewModel != null) {
                // Resetting the counter to zero lets the notifications below go out even if
                // handlers were added earlier.
                _beganUpdate = 0;
                InternalSetState(maybeViewModel);
                InternalEndUpdate(raisePropertyChanged);

                if (Device.RuntimePlatform != Device.Android) {
                    // On platforms other than Android, setup ends by choosing the back or menu
                    // icon from WillPop.
                    BrandIconFileName = WillPop
                        ? "ck_brand_back"
                        : "ck_brand_menu";
                    return;
                }

                var absPlatform = DependencyService.Get<BelviLix.ILifecycleAbstract>();
                var baseColor = maybeViewModel.OuterNavigationBarBackgroundColor;
                // On Android the status bar takes the view model's outer bar color at alpha
                // 77/255, about 0.30. For example, pure red (1, 0, 0) becomes (1, 0, 0, 0.30).
                var color = new Color(baseColor.R, baseColor.G, baseColor.B, 77 / 255.0);
                absPlatform.OverrideStatusBarColor(color);
            }
        }

        private void InternalSetState(INavigableViewModel viewModel) {
            // A width or height of zero falls back to 170 by 40. For example, a view model
            // reporting width 0 and height 60 gives 170 by 60.
            BrandIconWidth = viewModel.BrandIconWidth == 0 ? 170 : viewModel.BrandIconWidth;
            BrandIconHeight = viewModel.BrandIconHeight == 0 ? 40 : viewModel.BrandIconHeight;
            // The brand icon always restarts as the menu icon. Push, pop and setup logic switch it
            // to the back icon later.
            BrandIconFileName = "ck_brand_menu";
            BrandIconClick = viewModel.BrandIconClick;
            LeftIcon = viewModel.LeftIcon;
            LeftIconColor = viewModel.LeftIconColor;
            LeftIconClick = viewModel.LeftIconClick;
            RightIcon = viewModel.RightIcon;
            RightIconColor = viewModel.RightIconColor;
            RightIconClick = viewModel.RightIconClick;
            RightIconIndicator = viewModel.RightIconIndicator;
            RightIcon_2 = viewModel.RightIcon_2;
            RightIconColor_2 = viewModel.RightIconColor_2;
            RightIconClick_2 = viewModel.RightIconClick_2;
            RightIcon2Indicator = viewModel.RightIcon2Indicator;
            RightIcon_3 = viewModel.RightIcon_3;
            RightIconColor_3 = viewModel.RightIconColor_3;
            RightIconClick_3 = viewModel.RightIconClick_3;
            LeftText = viewModel.LeftText;
            LeftTextColor = viewModel.LeftTextColor;
            LeftTextClick = viewModel.LeftTextClick;
            RightText = viewModel.RightText;
            RightTextColor = viewModel.RightTextColor;
            RightTextClick = viewModel.RightTextClick;
            RightIconWithLeftText = viewModel.RightIconWithLeftText;
            RightIconWithLeftTextClick = viewModel.RightIconWithLeftTextClick;
            RightIconWithLeftTextColor = viewModel.RightIconWithLeftTextColor;
            HideNavigationBarSeparator = viewModel.HideNavigationBarSeparator;
            NavigationBarSeparatorColor = viewModel.NavigationBarSeparatorColor;
        }

        /// <summary>
        /// With a view model, this waits 200 ms, resets the counter, copies the state, then raises
        /// every bar notification on the main thread. With null, it only re-raises the current
        /// values.
        /// </summary>
        public async void SetStateAndNotifyRenderer(INavigableViewModel viewModel) {
            if (viewModel != null) {
                await Task.Delay(200);
                _beganUpdate = 0;
                InternalSetState(viewModel);
                Device.BeginInvokeOnMainThread(() => InternalEndUpdate(true));
            } else
                Device.BeginInvokeOnMainThread(() => InternalEndUpdate(raisePropertyChanged: true));
        }
    }
}
