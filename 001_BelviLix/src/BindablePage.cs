/*
 * Abstract content page that relays lifecycle and keyboard events to whatever a subclass plugs in.
 * These include the back-button provider, the content view, logical content-view children, a
 * KeyboardScroller created once on first use, lifecycle observers and keyboard handlers.
 * OnAppearing subscribes to the back-button provider and OnDisappearing unsubscribes, so back
 * presses reach OnBackButton only while the page is shown. NotifyOnKeyboardEvent records the last
 * keyboard state and then fans it out. Services are resolved from DIContainer each time their
 * property is read.
 */
using BelviLix.Common;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

namespace BelviLix
{
	public abstract partial class BindablePage : ContentPage, ILifecycleAwareContentProvider
	{
		/// <summary>
		/// Set once the scroller factory has run, so CreateKeyboardScroller is called at most once,
		/// even when it returns null.
		/// </summary>
		private bool keyboardScrolledEnsured;

		/// <summary>
		/// Last values passed to NotifyOnKeyboardEvent, stored before any handler runs.
		/// </summary>
		public double keyboardHeightLastReported;
		public bool keyboardOpenLastReported;

		protected abstract void InternalOnKeyboardEvent(double keyboardHeight, bool keyboardOpen);

		public virtual bool SkipTokenClearOnEnterForeground { get; } = false;

		public BaseViewModel GetBaseViewModel() => BindingContext as BaseViewModel;

		/// <summary>
		/// Set by CKNavigationPage once it has told the view model that this page was removed.
		/// </summary>
		public bool ExecutablePageRemoved { get; set; }
		

		/// <summary>
		/// Runs OnAppearing only when a caller is given; a null caller does nothing.
		/// </summary>
		public void SendOnAppearing(IBindablePageContentHandler caller)
		{
			if (caller != null) OnAppearing();
		}

		public BindablePage()
		{
			// On Android the navigation bar's own back button is hidden for every page of this
			// type.
			if (Device.RuntimePlatform == "Android") NavigationPage.SetHasBackButton(this, false);
		}

		private void OnProvideBackButtonEvent_Handler()
		{
			OnBackButton();
		}


		protected virtual void OnBackButton()
		{
		}

		private void OnAppearingExtension()
		{
		}

		/// <summary>
		/// Runs last in OnDisappearing, after the observers and OnDisappearingEvent, and calls
		/// OnExternalExit on every disappearance.
		/// </summary>
		private void OnDisappearingExtension()
		{
			{
				var app = DIContainer.Instance.Resolve<ISDKLifecycle>();
				app.OnExternalExit();
			}
		}

		public View ProvidedContent => base.Content;


		public event Action OnAppearingEvent;

		public event Action OnDisappearingEvent;

		public virtual IEnumerable<IContentPageLifecycleObserver> LifecycleObservers()
		{
			return null;
		}


		public virtual IEnumerable<BindableContentView> LogicalContentViewChildren()
		{
			return null;
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();

			// Paired with the removal in OnDisappearing, so the handler is attached only between
			// an appearance and the next disappearance.
			BackButtonProvider.OnProvideBackButtonEvent += OnProvideBackButtonEvent_Handler;
			if (Content is BindableContentView bcv) bcv.OnAppearing();

			var keyboardAwareChildren = LogicalContentViewChildren();

			if (keyboardAwareChildren != null)
			{
				foreach (var child in keyboardAwareChildren)
					child.OnAppearing();
			}

			// The scroller gets a delegate rather than a fixed number, so it can read
			// Content.Height again later while the layout changes.
			EnsureKeyboardScroller();
			KeyboardScroller?.SetContentHeightDelegate(ContentHeightDelegate);
			KeyboardScroller?.OnAppearing(Content.Height);

			var lifecycleObservers = LifecycleObservers();

			if (lifecycleObservers != null)
			{
				foreach (var dependent in lifecycleObservers)
					dependent.OnAppearing(Content.Height);
			}

			OnAppearingEvent?.Invoke();
			OnAppearingExtension();
		}

		private double ContentHeightDelegate() => Content.Height;

		protected override void OnDisappearing()
		{
			base.OnDisappearing(); 
			
			BackButtonProvider.OnProvideBackButtonEvent -= OnProvideBackButtonEvent_Handler;
			if (Content is BindableContentView bcv) bcv.OnDisappearing();

			var keyboardAwareChildren = LogicalContentViewChildren();

			if (keyboardAwareChildren != null)
			{
				foreach (var child in keyboardAwareChildren)
					child.OnDisappearing();
			}

			// The scroller is ensured here too, so disappearing works even if the page never
			// appeared. Because it is cached, the delegate removed here belongs to the same
			// scroller that got it on appearing.
			EnsureKeyboardScroller();
			KeyboardScroller?.RemoveContentHeightDelegate();
			KeyboardScroller?.OnDisappearing();

			var lifecycleObservers = LifecycleObservers();

			if (lifecycleObservers != null)
			{
				foreach (var dependent in lifecycleObservers)
					dependent.OnDisappearing();
			}
			OnDisappearingEvent?.Invoke();
			OnDisappearingExtension();
		}

		public virtual void OnDisappearingByNavigation()
		{
		}

		/// <summary>
		/// Holds whatever CreateKeyboardScroller returned; null means no keyboard scrolling, and
		/// each use is null-guarded.
		/// </summary>
		private KeyboardScroller KeyboardScroller { get; set; }

		private void EnsureKeyboardScroller()
		{
			if (!keyboardScrolledEnsured)
			{
				var scroller = CreateKeyboardScroller();
				KeyboardScroller = scroller;
				keyboardScrolledEnsured = true;
			}
		}

		/// <summary>
		/// The default null disables keyboard scrolling. The result is cached by
		/// EnsureKeyboardScroller.
		/// </summary>
		public virtual KeyboardScroller CreateKeyboardScroller()
		{
			return null;
		}

		public virtual IEnumerable<IKeyboardHandler> KeyboardHandlers()
		{
			return null;
		}

		public virtual IEnumerable<BindableContentView> KeyboardAwareContentViews()
		{
			return null;
		}


		/// <summary>
		/// Steps run in this order: store the state, call the subclass's InternalOnKeyboardEvent,
		/// the page itself if it is an IKeyboardHandler, the keyboard-aware content views, the
		/// scroller with ExtraKeyboardHeight, and finally KeyboardHandlers. In
		/// BindableNavigablePage, InternalOnKeyboardEvent already reaches
		/// LogicalContentViewChildren and the view model.
		/// </summary>
		public void NotifyOnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
		{
			keyboardHeightLastReported = keyboardHeight;
			keyboardOpenLastReported = keyboardOpen;
			InternalOnKeyboardEvent(keyboardHeight, keyboardOpen);

			if (this is IKeyboardHandler keyboardHandler)
			{
				keyboardHandler.OnKeyboardEvent(keyboardHeight, keyboardOpen);
			}

			var keyboardAwareChildren = KeyboardAwareContentViews();

			if (keyboardAwareChildren != null)
			{
				foreach (var child in keyboardAwareChildren)
					child.NotifyOnKeyboardEvent(keyboardHeight, keyboardOpen);
			}

			// Computed for each event. For example, an override returning 40 while open passes 300
			// and 40 to the scroller for a 300-high keyboard, and 0 once it closes.
			var extraKeyboardHeight = ExtraKeyboardHeight(keyboardOpen);

			KeyboardScroller?.OnKeyboardEvent(keyboardHeight, extraKeyboardHeight, keyboardOpen);

			var keyboardHandlers = KeyboardHandlers();

			if (keyboardHandlers != null)
			{
				foreach (var handler in keyboardHandlers)
					handler.OnKeyboardEvent(keyboardHeight, keyboardOpen);
			}
		}

		public virtual double ExtraKeyboardHeight(bool keyboardOpen)
		{
			return 0;
		}

		public void Android_InvokeOnMainThread(Action action)
		{
			InvokeOnMainThread(() => Device.RuntimePlatform == Device.Android, action);
		}

		public void iOS_InvokeOnMainThread(Action action)
		{
			InvokeOnMainThread(() => Device.RuntimePlatform == Device.iOS, action);
		}

		/// <summary>
		/// The action is queued with BeginInvokeOnMainThread, so it runs later even when called on
		/// the main thread. On the other platform it is never run at all.
		/// </summary>
		private void InvokeOnMainThread(Func<bool> predicate, Action action)
		{
			if (predicate.Invoke())
			{
				Device.BeginInvokeOnMainThread(() => { action?.Invoke(); });
			}
		}

		public virtual CKOrientation Orientation => NavConfig.OrientationDefaultValue;

		public async Task NotImplementedMessage(string title = "Not implemented",
			string description = "This feature is not currently implemented")
		{
			await DisplayAlert(title, description, "Ok");
		}

		protected async Task InternalDisplayAlert(string title, string message, string ok)
		{
			await DisplayAlert(title, message, ok);
		}

		protected async Task<bool> InternalDisplayActionableAlert(string title, string message, string ok, string cancel)
		{
			return await DisplayAlert(title, message, ok, cancel);
		}

		/// <summary>
		/// Each read resolves from DIContainer again, so callers get whatever instance the
		/// container hands out at that moment.
		/// </summary>
		public ILogger Logger => DIContainer.Instance.Resolve<ILogger>();

		public INavigationPage NavPage => DIContainer.Instance.Resolve<INavigationPage>();

		protected IBackButtonEventProvider BackButtonProvider => DIContainer.Instance.Resolve<IBackButtonEventProvider>();

		public IPlatformKeyboardConfiguration PlatformKeyboardConfiguration => DIContainer.Instance.Resolve<IPlatformKeyboardConfiguration>();

		/// <summary>
		/// The default tells Android to resize the window around the keyboard; subclasses override
		/// this to change the mode.
		/// </summary>
		public virtual WindowSoftInputModeAdjust AndroidWindowSoftInputMoreAdjust => WindowSoftInputModeAdjust.Resize;

		public virtual object Android_EntryFocusCandidate { get; }

		public virtual bool Android_HandleTouchEvent(double xamarin_x, double xamarin_y)
		{
			return false;
		}

		/// <summary>
		/// OnBackButtonClick gets the first chance at the hardware back button; false falls through
		/// to ContentPage's default handling.
		/// </summary>
		protected override bool OnBackButtonPressed()
		{
			var handled = OnBackButtonClick();
			if (handled)
			{
				return true;
			}
			else
			{
				return base.OnBackButtonPressed();
			}
		}

		public virtual bool OnBackButtonClick()
		{
			return false;
		}
	}
}
