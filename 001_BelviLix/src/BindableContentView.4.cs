/*
 * Base content views that carry a view model and a keyboard scroller. The generic view keeps its
 * ViewModel in step with the binding context and passes disappearing on to the view model. On
 * detach it unsubscribes, disposes the view model and clears both references. The non-generic base
 * stores a tab bar type taken from a provider, exposes empty lifecycle hooks, and lazily builds
 * one KeyboardScroller per view whose two callbacks each run work only on their own platform.
 * ContentView raises no appearing events itself, so OnAppearing and OnDisappearing run only when
 * some caller invokes them.
 */
using Microsoft.Maui.Controls;
using System;

namespace BelviLix
{
    public class BindableContentView<TViewModel> : BindableContentView where TViewModel : BaseViewModel
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Only a TViewModel replaces ViewModel; a null or differently typed context leaves the
            // previous view model in place.
            if (BindingContext is TViewModel viewModel)
            {
                ViewModel = viewModel;
            }
        }

        public TViewModel ViewModel { get; set; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BindableContentView(TViewModel viewModel)
        {
            // Setting BindingContext raises OnBindingContextChanged, which already stores the view
            // model when it is a TViewModel; the next line assigns the same reference directly.
            BindingContext = viewModel;

            this.ViewModel = viewModel;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BindableContentView()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void OnAppearing()
        {
            base.OnAppearing();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SubscribeToViewModel() { }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void UnsubscribeFromViewModel() { }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void OnDisappearing()
        {
            base.OnDisappearing();

            // Forwards to the view model only; a detached view with a null ViewModel does nothing
            // here.
            ViewModel?.OnDisappearing();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void DetachBindingContextAndViewModel()
        {
            // Unsubscribing comes first so subclass handlers are detached from the view model
            // before it is disposed.
            UnsubscribeFromViewModel();

            if (ViewModel != null)
            {
                ViewModel.Log($"{nameof(DetachBindingContextAndViewModel)}");
                ViewModel.Dispose();
            }

            // ViewModel is cleared before BindingContext, and the null context set next is not a
            // TViewModel, so OnBindingContextChanged cannot restore it.
            ViewModel = null;
            BindingContext = null;
        }
    }

    public class BindableContentView : ContentView
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void DetachBindingContextAndViewModel()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BindableContentView()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetTabBarTypeValueFrom(TabBarControlTemplateProviderExtension provider)
        {
            // A null provider leaves TabBarTypeValue as it was.
            if (provider == null)
            {
                return;
            }

            TabBarTypeValue = provider.TabBarType;
        }

        public TabBarType TabBarTypeValue { get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private set; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void OnAppearing()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void OnDisappearing()
        {
        }

        #region ----    KEYBOARD

        private KeyboardScroller KeyboardScroller { get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void NotifyOnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
        {
            // The scroller is created on the first keyboard event and reused for every later one.
            EnsureKeyboardScroller();
            KeyboardScroller.NotifyKeyboardEvent(keyboardHeight, keyboardOpen);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void EnsureKeyboardScroller()
        {
            if (KeyboardScroller != null)
            {
                return;
            }

            // Both platform callbacks are passed, and each runs its action only on its own
            // platform, so on any other platform neither runs.
            KeyboardScroller = new KeyboardScroller(Android_InvokeOnMainThread, iOS_InvokeOnMainThread);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InvokeOnMainThread(Func<bool> predicate, Action action)
        {
            // Runs the action synchronously on the calling thread when the predicate returns true;
            // a null predicate, a false result or a null action does nothing.
            if (predicate != null && predicate())
            {
                action?.Invoke();
            }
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

        #endregion
    }
}
