/*
 * Base content pages that hide the navigation bar and back button and pass lifecycle and keyboard
 * events on. BindablePage raises OnAppearingEvent on the calling thread right after
 * base.OnAppearing, but raises OnDisappearingEvent from a thread-pool task after
 * base.OnDisappearing. Each page forwards keyboard height and open state to its KeyboardScroller,
 * which BindablePage creates on first appearance. The Android_InvokeOnMainThread methods wait
 * until the page is visible before running an action, while the iOS ones run it at once. The
 * generic popup page adds only a view model captured at construction.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using BelviLix.Mobile.Data.Object.Internal;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;

namespace BelviLix
{
    public abstract class BindablePage : ContentPage, ILifecycleAwareContentProvider 
    {
        /// <summary>
        /// Every page built from this base is shown without a back button by any NavigationPage
        /// that hosts it.
        /// </summary>
        public BindablePage()
        {
            NavigationPage.SetHasBackButton(this, false);
        }

        private void Android_OnProvideBackButtonEvent_Handler()
        {
        }

        /// <summary>
        /// Both events start with an empty handler, so the unguarded call in OnDisappearing works
        /// even when nothing has subscribed.
        /// </summary>
        public event Action OnAppearingEvent = delegate { };
        public event Action OnDisappearingEvent = delegate { };

        protected override void OnAppearing()
        {
            NavigationPage.SetHasNavigationBar(this, false);

            EnsureKeyboardScroller();

            // Queued to the main thread rather than run inline, so the reachability progress
            // signal does not run inside this override.
            Device.BeginInvokeOnMainThread(() => { OnAppearingExtension(); });

            base.OnAppearing();

            OnAppearingEvent?.Invoke();
        }

        protected override void OnDisappearing()
        {
            Debug.WriteLine("On Disappearing in Bindable Page");

            base.OnDisappearing();

            // Subscribers to OnDisappearingEvent are called on a thread-pool thread, so any UI
            // work they do must be marshalled; only the extension is posted back to the main
            // thread.
            Task.Run(() =>
            {
                Device.BeginInvokeOnMainThread(() => OnDisappearingExtension());

                OnDisappearingEvent();
            });
        }

        // Called when the page is about to be navigated off
        // Note that this does not imply that it will be deallocated even if it was maintained in a navigation stack
        public virtual void OnDisappearingByNavigation()
        {
        }

        public void SendOnAppearing(IBindablePageContentHandler caller)
        {
        }

        public virtual void PagedRemoved()
        {
        }


        private void OnAppearingExtension()
        {
            InternetReachability.SignalProgress();
        }

        private void OnDisappearingExtension()
        {

        }


        /// <summary>
        /// Null until the first OnAppearing, then created once and reused on later appearances.
        /// </summary>
        private KeyboardScroller KeyboardScroller { set; get; }

        private void EnsureKeyboardScroller()
        {
            if (KeyboardScroller != null) return;

            // The second argument is true only when running on Android.
            KeyboardScroller = new KeyboardScroller(this, Device.RuntimePlatform == Device.Android);
        }

        public void NotifyOnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
        {
            // Does nothing before the first OnAppearing, since the scroller is still null until
            // then.
            if (KeyboardScroller?.KeyboardRiseReported(keyboardHeight, keyboardOpen) == true)
                return;
        }

        public void Android_InvokeOnMainThread(Action action)
        {
            InvokeOnMainThread(
                () => IsVisible,
                action);
        }

        public void iOS_InvokeOnMainThread(Action action)
        {
            action();
        }

        /// <summary>
        /// Runs the action once the predicate holds, checking at once and then every 2000 ms; for
        /// example, a page that becomes visible 3 s after the call gets its action at the check
        /// near 4 s. The caller is not blocked, and the loop keeps polling for as long as the
        /// predicate stays false.
        /// </summary>
        private async void InvokeOnMainThread(Func<bool> predicate, Action action)
        {
            while (true)
            {
                if (predicate())
                {
                    action();
                    return;
                }

                await Task.Delay(2000);
            }
        }
    }

    public class BindablePopupPage<TViewModel> : BindablePopupPage where TViewModel: BaseViewModel
    {
        protected TViewModel ViewModel { private set; get; }

        public BindablePopupPage(TViewModel vm)
        {
            ViewModel = vm;

            NavigationPage.SetHasBackButton(this, false);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            Debug.WriteLine("On Disappearing in Simple Bindable Page");
            base.OnDisappearing();
        }            
    }

    public partial class BindablePopupPage : ContentPage 
    {
        public BindablePopupPage()
        {
            NavigationPage.SetHasBackButton(this, false);
        }
        
        public void OnGettingVisible()
        {

        }

        /// <summary>
        /// The keyboard scroller is ensured and the navigation bar hidden before base.OnAppearing
        /// runs.
        /// </summary>
        protected override void OnAppearing()
        {
            EnsureKeyboardScroller();
            
            NavigationPage.SetHasNavigationBar(this, false);

            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            Debug.WriteLine("On Disappearing in Simple Bindable Page");
            base.OnDisappearing();
        }

        private void OnProvideBackButtonEvent_Handler()
        {
        }

        protected void InternalOnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
        {
        }

        public void NotifyOnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
        {
            // Forwards keyboard events as BindablePage does, skipping them while KeyboardScroller
            // is null.
            if (KeyboardScroller?.KeyboardRiseReported(keyboardHeight, keyboardOpen) == true)
                return;
        }

        public void Android_InvokeOnMainThread(Action action)
        {
            InvokeOnMainThread(
                () => IsVisible,
                action);
        }

        public void iOS_InvokeOnMainThread(Action action)
        {
            action();
        }

        /// <summary>
        /// Same polling as in BindablePage: every 2000 ms until IsVisible is true, then the action
        /// runs once.
        /// </summary>
        private async void InvokeOnMainThread(Func<bool> predicate, Action action)
        {
            while (true)
            {
                if (predicate())
                {
                    action();
                    return;
                }

                await Task.Delay(2000);
            }
        }
    }   
}
