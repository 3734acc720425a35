/*
 * Holds the stack side of CKNavigationPage. Bar elements are set directly, through an Updater
 * chain or from the top page's view model, and each route ends in InternalEndUpdate to refresh the
 * bar. _beganUpdate counts updaters started but not yet ended. Provider push and pop wrap
 * PushAsync and PopAsync with hooks before the move and SetupNavigation for the page now on top.
 * Popping passes a payload to the view model of the page being returned to before it appears.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BelviLix.Common;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The stack side of CKNavigationPage: pushing and popping screens and popups, the bar state
    /// taken from the view model of the page on top, and the side menu.
    /// </summary>
    public partial class CKNavigationPage
    {
        /// <summary>
        /// Updaters started but not yet ended, changed with Interlocked so parallel updaters count
        /// correctly.
        /// </summary>
        private int _beganUpdate;
        private CKMasterDetailsPage masterDetailsPage;

        /// <summary>
        /// Null when no logger is registered, instead of throwing as Resolve would.
        /// </summary>
        private ILogger Logger => DIContainer.Instance.TryResolve<ILogger>(out var logger) ? logger : null;

        /// <summary>
        /// The push and pop handlers are attached before the root is set up. The bar is reset
        /// before SetupNavigation applies the root page's settings.
        /// </summary>
        public CKNavigationPage(Page root) : base(root)
        {
            Pushed += PushedHandler;
            Popped += PoppedHandler;
            if (Device.RuntimePlatform == Device.Android)
                Ctor_TrySetNavBarHeight_DroidSDK();
            AfterPopNavUpdate();
            SetupNavigation(root, true);
        }

        public static CKNavigationPage Create(Page root) => new CKNavigationPage(root);

        private void AfterPushNavUpdate() => AfterPopNavUpdate();

        public bool IsPushingProvider { get; private set; }

        /// <summary>
        /// Null when the top page doesn't expose a navigable view model.
        /// </summary>
        public INavigableViewModel NavViewModel => (CurrentPage as INavigableViewModelPage)?.NavViewModel;

        /// <summary>
        /// False when the top page isn't an INavigablePage, so such pages keep the bar.
        /// </summary>
        public bool EmptyNavBar => (CurrentPage as INavigablePage)?.EmptyNavBar ?? false;

        /// <summary>
        /// The elements the bar shows now, as flags.
        /// </summary>
        public NavigationStyle NavStyle =>
            (LeftIcon != null ? NavigationStyle.LeftImage : NavigationStyle.None)
            | (LeftText != null ? NavigationStyle.LeftText : NavigationStyle.None)
            | (RightText != null ? NavigationStyle.RightText : NavigationStyle.None)
            | (RightIcon != null ? NavigationStyle.RightImage : NavigationStyle.None)
            | (RightIcon_2 != null ? NavigationStyle.RightImage_2 : NavigationStyle.None)
            | (RightIcon_3 != null ? NavigationStyle.RightImage_3 : NavigationStyle.None)
            | (RightIconWithLeftText != null ? NavigationStyle.RightImage_WithLeftText : NavigationStyle.None);

        /// <summary>
        /// Compares exact types, so a subclass of pageType doesn't match. An empty stack gives
        /// null, which never equals a type.
        /// </summary>
        public bool IsLastPageOnStack(Type pageType) => Navigation.NavigationStack.LastOrDefault()?.GetType() == pageType;

        public bool IsLastPopupPageOnModalStack(Type pageType) => Navigation.ModalStack.LastOrDefault()?.GetType() == pageType;

        /// <summary>
        /// Each call must be paired with EndUpdate on the returned updater to bring the count back
        /// down.
        /// </summary>
        public INavigationPageUpdater StartUpdate()
        {
            Interlocked.Increment(ref _beganUpdate);
            return new Updater(this);
        }

        /// <summary>
        /// Drops every bar element and its click handler, then refreshes and notifies at once. Text
        /// and icon colors are left as they are.
        /// </summary>
        public void Clear()
        {
            LeftIcon = null;
            LeftIconClick = null;
            LeftText = null;
            LeftTextClick = null;
            RightText = null;
            RightTextClick = null;
            RightIcon = null;
            RightIconClick = null;
            RightIconIndicator = null;
            RightIcon_2 = null;
            RightIconClick_2 = null;
            RightIcon2Indicator = null;
            RightIcon_3 = null;
            RightIconClick_3 = null;
            RightIconWithLeftText = null;
            RightIconWithLeftTextClick = null;
            InternalEndUpdate(true);
        }

        /// <summary>
        /// Takes the bar state from the view model of the page now on top again.
        /// </summary>
        public void Reset()
        {
            // Discards the count of any updaters still open, so the bar state starts fresh from
            // the top page.
            _beganUpdate = 0;
            var viewModel = NavViewModel;
            if (viewModel != null)
                InternalSetState(viewModel);
            InternalEndUpdate(true);
        }

        /// <summary>
        /// notify false lets a caller change the bar without raising the change notice.
        /// </summary>
        public void SetState(INavigableViewModel viewModel, bool notify = true)
        {
            InternalSetState(viewModel);
            AfterPopNavUpdate();
            InternalEndUpdate(notify);
        }

        /// <summary>
        /// A page without a view model, or a null page, leaves the bar untouched.
        /// </summary>
        private Task SetCurrentAsync(BindablePage page)
        {
            var viewModel = page?.GetBaseViewModel();
            if (viewModel != null)
                SetState(viewModel);
            return Task.CompletedTask;
        }

        /// <summary>
        /// IsPushingProvider stays true during the whole push, and the finally block resets it even
        /// when the push throws.
        /// </summary>
        public async Task PushProviderAsync(Page page)
        {
            IsPushingProvider = true;
            try
            {
                OnBeforePush?.Invoke(page);
                (CurrentPage as BindablePage)?.OnDisappearingByNavigation();
                await PushAsync(page);
                SetupNavigation(page, true);
            }
            finally
            {
                IsPushingProvider = false;
            }
        }

        /// <summary>
        /// The view model of the page shown after the pop gets the payload before that page
        /// appears again; leaving a scope on the way back is reported to the view model resolver
        /// first.
        /// </summary>
        public async Task PopProviderAsync(object payloadForPreviousPage = null, Action afterPopAction = null)
        {
            // With fewer than two pages there is nothing to go back to, so the root is never
            // popped and no hook runs.
            var stack = Navigation.NavigationStack;
            if (stack.Count < 2)
                return;

            var leaving = stack[stack.Count - 1];
            var previous = stack[stack.Count - 2];
            OnBeforePop?.Invoke(leaving);
            var source = (leaving as BindablePage)?.GetBaseViewModel();
            var target = (previous as BindablePage)?.GetBaseViewModel();
            // The resolver is told about the move only when both pages have view models.
            if (source != null && target != null)
                DIContainer.Instance.Resolve<ViewModelResolver>().OnBeforePop(source.GetType(), target.GetType());

            // The payload is delivered before the pop, so the returning page's view model has the
            // data when the page appears again.
            target?.OnWillBecomeVisibleAfterPop(payloadForPreviousPage);
            await PopAsync();
            SetupNavigation(previous, true);
            afterPopAction?.Invoke();
        }

        public Task PushProviderModalAsync(Page popupPage, bool animated = true) => Navigation.PushModalAsync(popupPage, animated);

        /// <summary>
        /// An empty modal stack is a no-op rather than an error.
        /// </summary>
        public Task PopProviderModalAsync(bool animated = true) => Navigation.ModalStack.Count > 0 ? Navigation.PopModalAsync(animated) : Task.CompletedTask;

        public async Task<bool> PopToProviderAsync<T>() where T : BaseViewModel
        {
            var stack = Navigation.NavigationStack;
            // Finds the page nearest the top whose view model is a T. With stack [A, B, C, D] and
            // T matching B at index 1, the loop pops D, then C, and stops with B on top. When the
            // top page already matches, nothing is popped and the method returns true.
            var index = stack.ToList().FindLastIndex(p => (p as BindablePage)?.GetBaseViewModel() is T);
            if (index < 0)
                return false;

            // Pops one page at a time through PopProviderAsync so each popped page gets the same
            // hooks as a single pop.
            while (Navigation.NavigationStack.Count - 1 > index)
                await PopProviderAsync();
            return true;
        }

        /// <summary>
        /// Does nothing while no master-details page is attached.
        /// </summary>
        public Task ShowMasterPage()
        {
            if (masterDetailsPage != null)
                masterDetailsPage.IsPresented = true;
            return Task.CompletedTask;
        }

        public Task HideMasterPage()
        {
            if (masterDetailsPage != null)
                masterDetailsPage.IsPresented = false;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Sets the bar elements one by one; EndUpdate lets the bar refresh once for all of them.
        /// </summary>
        private class Updater : INavigationPageUpdater
        {
            private readonly CKNavigationPage page;

            public Updater(CKNavigationPage page) => this.page = page;

            /// <summary>
            /// Each setter returns the updater so calls can be chained before EndUpdate.
            /// </summary>
            public INavigationPageUpdater SetLeftText(string leftText) { page.LeftText = leftText; return this; }
            public INavigationPageUpdater SetLeftTextColor(Color color) { page.LeftTextColor = color; return this; }
            public INavigationPageUpdater SetLeftTextClick(EventHandler click) { page.LeftTextClick = click; return this; }
            public INavigationPageUpdater SetLeftIcon(string leftIcon) { page.LeftIcon = leftIcon; return this; }
            public INavigationPageUpdater SetLeftIconColor(Color color) { page.LeftIconColor = color; return this; }
            public INavigationPageUpdater SetLeftIconClick(EventHandler click) { page.LeftIconClick = click; return this; }
            public INavigationPageUpdater SetRightText(string rightText) { page.RightText = rightText; return this; }
            public INavigationPageUpdater SetRightTextColor(Color color) { page.RightTextColor = color; return this; }
            public INavigationPageUpdater SetRightTextClick(EventHandler click) { page.RightTextClick = click; return this; }

            /// <summary>
            /// Closes the update this updater opened and refreshes the bar with notification.
            /// </summary>
            public void EndUpdate()
            {
                Interlocked.Decrement(ref page._beganUpdate);
                page.InternalEndUpdate(true);
            }
        }
    }
}
