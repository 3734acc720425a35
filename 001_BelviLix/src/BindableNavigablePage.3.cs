/*
 * Page base classes that tie navigation and lifecycle events to a view model, screen orientation
 * and keyboard handling. BindablePage turns navigation into orientation requests, asking for the
 * page's own Orientation on arrival and for portrait on leaving. It also runs the Android
 * soft-input action on every appearing and routes keyboard notifications through a lazily created
 * KeyboardScroller. The generic page binds a view model in its constructor and subscribes to it on
 * navigation or after a pop. It forwards appearing and disappearing to the view model with
 * logging, unsubscribes on disappearing, and disposes the view model when the page is removed.
 */
using BelviLix.Domain;
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui.Controls;
using System;
using System.Collections.Generic;

namespace BelviLix
{
    public class BindableNavigablePage<TViewModel> : BindablePage, IDBAChangedHandler, IBindableNavigablePageViewModelTypeResolver where TViewModel : BaseViewModel
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
        }

        /// <summary>
        /// Disposes the bound view model and clears the context; if the context is null or not a
        /// BaseViewModel nothing happens, so a second call does nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void PagedRemoved()
        {
            if (this.BindingContext is BaseViewModel viewModel)
            {
                viewModel.Dispose();
                this.BindingContext = null;
            }
        }

        public TViewModel ViewModel { get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] protected set; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BindableNavigablePage(TViewModel viewModel)
        {
            // The view model becomes the binding context and is also kept in ViewModel for typed
            // access by subclasses.
            BindingContext = viewModel;
            ViewModel = viewModel;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnNavigatedTo(NavigatedToEventArgs args)
        {
            // The base call requests the page orientation before subclasses subscribe.
            base.OnNavigatedTo(args);

            SubscribeToViewModel();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void OnWillBecomeVisibleAfterPop(object data)
        {
            base.OnWillBecomeVisibleAfterPop(data);
            // A page uncovered by a pop resubscribes here, since OnDisappearing unsubscribes
            // whenever the page disappears.
            SubscribeToViewModel();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnAppearing()
        {
            // The base call invokes the soft-input action before the view model is told the page
            // is appearing.
            base.OnAppearing();

            if (ViewModel != null)
            {
                ViewModel.Log($"{nameof(OnAppearing)}");
                ViewModel.OnAppearing();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void SubscribeToViewModel() { }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void UnsubscribeFromViewModel() { }

        #region ----    KEYBOARD

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void InternalOnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
        {
            // Keyboard events reach OnKeyboardOpenCloseEvent only while ViewModel is set, and are
            // logged under that hook's name.
            if (ViewModel != null)
            {
                ViewModel.Log($"{nameof(OnKeyboardOpenCloseEvent)}");
                OnKeyboardOpenCloseEvent(keyboardHeight, keyboardOpen);
            }
        }

        /// <summary>
        /// Empty hook for subclasses; receives the keyboard height and whether the keyboard is
        /// open.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void OnKeyboardOpenCloseEvent(double keyboardHeight, bool keyboardOpen)
        {
        }

        #endregion

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnDisappearing()
        {
            // The base call runs OnDisappearingByNavigation first, then the view model is
            // notified, and subscriptions are removed last, so subclass handlers still receive
            // whatever the view model raises while disappearing.
            base.OnDisappearing();

            if (ViewModel != null)
            {
                ViewModel.Log($"{nameof(OnDisappearing)}");
                ViewModel.OnDisappearing();
            }

            UnsubscribeFromViewModel();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void OnDisappearingByNavigation()
        {
            // Only defers to the empty base hook that BindablePage.OnDisappearing calls.
            base.OnDisappearingByNavigation();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            // Query values are not stored or passed on; the base method is empty, so this only
            // logs when a view model exists.
            base.ApplyQueryAttributes(query);

            if (ViewModel != null)
            {
                ViewModel.Log($"{nameof(ApplyQueryAttributes)}");
            }
        }
    }

    public abstract partial class BindablePage : ContentPage, IDBAChangedHandler, IQueryAttributable
    {
        /// <summary>
        /// Empty default that lets every page accept Shell query parameters; overrides decide what
        /// to do with them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void ApplyQueryAttributes(IDictionary<string, object> query)
        {
        }

        /// <summary>
        /// Hook for when the page is removed from navigation; the generic page disposes its view
        /// model here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void PagedRemoved()
        {
        }

        /// <summary>
        /// Lets outside code replay the appearing sequence; because OnAppearing is virtual, the
        /// most derived override runs, including the view model notification in the generic page.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SendOnAppearing()
        {
            OnAppearing();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BindablePage()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void OnWillBecomeVisibleAfterPop(object data)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Every appearance re-invokes the soft-input action, so returning to a page reapplies
            // it.
            TryWindowSoftInputMode();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void TryWindowSoftInputMode()
        {
            SetWindowsSoftInputModeOnAndroidNeededAction?.Invoke();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Disappearing for any cause triggers this hook, not only navigation.
            OnDisappearingByNavigation();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnNavigatedTo(NavigatedToEventArgs args)
        {
            base.OnNavigatedTo(args);

            // Only pages with a non-null Orientation request one on arrival.
            TrySetOrientation();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnNavigatingFrom(NavigatingFromEventArgs args)
        {
            base.OnNavigatingFrom(args);

            // Leaving any page requests portrait, even if the page never set an orientation.
            TryReturnToPortrait();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void OnDisappearingByNavigation()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void TrySetOrientation()
        {
            if (Orientation != null)
            {
                NotifyOrientationHandler?.Invoke(Orientation.Value);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void TryReturnToPortrait()
        {
            // Nothing happens when no orientation handler is attached.
            NotifyOrientationHandler?.Invoke(DeviceOrientationHandlerType.Portrait);
        }

        #region ----    KEYBOARD

        private KeyboardScroller KeyboardScroller { get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void EnsureKeyboardScroller()
        {
            if (KeyboardScroller != null)
            {
                return;
            }

            // Created on the first keyboard event; each of the two callbacks runs actions only on
            // its own platform, so on other platforms work handed to them is skipped.
            KeyboardScroller = new KeyboardScroller(Android_InvokeOnMainThread, iOS_InvokeOnMainThread);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void NotifyOnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
        {
            EnsureKeyboardScroller();
            KeyboardScroller.NotifyKeyboardEvent(keyboardHeight, keyboardOpen);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Android_InvokeOnMainThread(Action action)
        {
            if (OperatingSystem.IsAndroid())
            {
                InvokeOnMainThread(() => true, action);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void iOS_InvokeOnMainThread(Action action)
        {
            if (OperatingSystem.IsIOS())
            {
                InvokeOnMainThread(() => true, action);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InvokeOnMainThread(Func<bool> predicate, Action action)
        {
            // Runs the action at once on the current thread when the predicate returns true; every
            // caller here passes an always-true predicate, so only the platform check decides.
            if (predicate != null && predicate())
            {
                action?.Invoke();
            }
        }

        #endregion
    }
}
