using System;
using System.ComponentModel;

using Xamarin.Forms;

namespace BelviLix
{
    public class BindableContentView : ContentView, ILifecycleAwareContentProvider, IContentProvider
    {
        public virtual void DetachBindingContextAndViewModel() { }

        public BindableContentView()
        {
        }

        public void SetTabBarTypeValueFrom(TabBarControlTemplateProviderExtension provider)
        {
            TabBarTypeValue = provider.Value;

            LogType.Debug_Log($"IN {GetType().Namespace}/{GetType().Name}: setting TabBarType from provider as '{TabBarTypeValue.ToString()}'");
        }

        public TabBarType TabBarTypeValue
        {
            get; private set;
        } = TabBarType.WithoutTabBar;

        /// <summary>
        /// Starting with an empty delegate keeps the event from being null unless every handler is
        /// removed; the null checks below cover that case.
        /// </summary>
        public event Action OnAppearingEvent = delegate { };
        public event Action OnDisappearingEvent = delegate { };

        protected virtual void BindableContentView_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
            }
        }

        public virtual void OnAppearing()
        {
            if (OnAppearingEvent == null)
            {
                return;
            }

            OnAppearingEvent();
        }

        public virtual void OnDisappearing()
        {
            if (OnDisappearingEvent == null)
            {
                return;
            }

            OnDisappearingEvent();
        }

        KeyboardScroller keyboardScroller;
        private KeyboardScroller KeyboardScroller
        {
            set
            {
                keyboardScroller = value;
            }
        }

        /// <summary>
        /// Called for keyboard open and close; the scroller is made on first use with this view as
        /// root and no bottom view.
        /// </summary>
        public virtual void NotifyOnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
        {
            EnsureKeyboardScroller();

            keyboardScroller.ScrollViewToTopOfKeyboard(keyboardHeight, keyboardOpen);

            LogType.Debug_Log($"BindableContentView - NotifyOnKeyboardEvent - {this.GetType().FullName}");
        }

        private void EnsureKeyboardScroller()
        {
            if (keyboardScroller != null)
            {
                return;
            }

            keyboardScroller = new KeyboardScroller(rootLayout: this, bottomView: null);
        }

        /// <summary>
        /// Runs the action when the check holds; otherwise it posts the action to the main thread
        /// and runs it there.
        /// </summary>
        private void InvokeOnMainThread(Func<bool> predicate, Action action)
        {
            if (predicate())
            {
                action.Invoke();
            }
            else
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    action.Invoke();
                });
            }
        }

        /// <summary>
        /// The check is "not Android", so on other platforms the action runs at once. On Android it
        /// is posted to the main thread and runs there.
        /// </summary>
        public void Android_InvokeOnMainThread(Action action)
        {
            LogType.Debug_Log($"{nameof(BindableContentView)}.{nameof(Android_InvokeOnMainThread)}");

            InvokeOnMainThread(() => Device.RuntimePlatform != Device.Android, action);
        }

        /// <summary>
        /// As with the Android method: on iOS the action is posted to the main thread and runs
        /// there; elsewhere it runs directly.
        /// </summary>
        public void iOS_InvokeOnMainThread(Action action)
        {
            LogType.Debug_Log($"{nameof(BindableContentView)}.{nameof(iOS_InvokeOnMainThread)}");

            InvokeOnMainThread(() => Device.RuntimePlatform != Device.iOS, action);
        }
    }
}
