/*
 * Popup page base classes. The generic page stores its view model and makes it the binding
 * context. When the page appears or disappears, it logs the event and passes it to the view model
 * if one is set. The non-generic base supplies the same platform-gated action callbacks as the
 * other page bases and routes keyboard notifications to InternalOnKeyboardEvent.
 */
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls;
using System;

namespace BelviLix
{
    public class BindablePopupPage<TViewModel> : BindablePopupPage where TViewModel : BaseViewModel
    {
        protected TViewModel ViewModel { get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private set; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BindablePopupPage(TViewModel vm)
        {
            // ViewModel is set before BindingContext, so it is already available when the binding
            // context change is processed.
            ViewModel = vm;
            BindingContext = this.ViewModel;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnAppearing()
        {
            // With no view model, appearing is silent: nothing is logged or forwarded.
            if (ViewModel != null)
            {
                ViewModel.Log($"{nameof(OnAppearing)}");
                ViewModel.OnAppearing();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnDisappearing()
        {
            if (ViewModel != null)
            {
                ViewModel.Log($"{nameof(OnDisappearing)}");
                ViewModel.OnDisappearing();
            }
        }
    }

    public class BindablePopupPage : ContentPage
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BindablePopupPage()
        {
        }

        #region ----    KEYBOARD

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void InternalOnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void NotifyOnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
        {
            // InternalOnKeyboardEvent has an empty body, so keyboard notifications have no effect
            // on popup pages.
            InternalOnKeyboardEvent(keyboardHeight, keyboardOpen);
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
            // Runs the action directly on the calling thread when the predicate returns true; the
            // callers above always pass a true predicate, so the platform check alone decides.
            if (predicate != null && predicate())
            {
                action?.Invoke();
            }
        }

        #endregion
    }
}
