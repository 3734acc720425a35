/*
 * Popup page bases. The non-generic BindablePopupPage listens to the back-button provider only
 * while shown, and passes keyboard notifications to itself when it implements IKeyboardHandler.
 * The generic subclass binds a TViewModel and forwards appearing, disappearing and back-button
 * calls to it. Each forwarded call is skipped while the view model is null.
 */
using BelviLix.Common;
using System;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace BelviLix
{
	public class BindablePopupPage<TViewModel> : BindablePopupPage where TViewModel : BaseViewModel
	{
		protected TViewModel ViewModel { get; private set; }

		/// <summary>
		/// A popup made before its view model (CustomerRedButtonPopup).
		/// </summary>
		protected BindablePopupPage() : this(null)
		{
		}

		public BindablePopupPage(TViewModel vm)
			: base()
		{
			// With the parameterless constructor, both ViewModel and BindingContext start null.
			// ViewModel cannot change afterwards because its setter is private.
			ViewModel = vm;
			BindingContext = ViewModel;
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			ViewModel?.OnAppearing();
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			ViewModel?.OnDisappearing();
		}

		protected override void OnBackButton()
		{
			ViewModel?.OnBackButton();
		}
	}

	public class BindablePopupPage : ContentPage
	{
		/// <summary>
		/// A public field rather than an event. OnGettingVisible invokes it with a null sender and
		/// null args.
		/// </summary>
		public EventHandler OnGettingVisibleHandler;
		public Color DefaultBackgroundColor => Colors.DefaultPopupSurroundingColor;
		public BindablePopupPage()
			: base()
		{
		}

		public virtual CKOrientation Orientation => NavConfig.OrientationDefaultValue;

		/// <summary>
		/// While the keyboard is open the popup's content is lifted above it.
		/// </summary>
		protected void On_KeyboardShowHide(double keyboardHeight, bool keyboardOpen) =>
			Padding = new Thickness(0, 0, 0, keyboardOpen ? keyboardHeight : 0);

		protected IBackButtonEventProvider BackButtonProvider => DIContainer.Instance.Resolve<IBackButtonEventProvider>();


		public void OnGettingVisible()
		{
			OnGettingVisibleHandler?.Invoke(null, null);
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			// Paired with the removal in OnDisappearing, so only a visible popup reacts to back
			// presses.
			BackButtonProvider.OnProvideBackButtonEvent += OnProvideBackButtonEvent_Handler;
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			BackButtonProvider.OnProvideBackButtonEvent -= OnProvideBackButtonEvent_Handler;
		}

		private void OnProvideBackButtonEvent_Handler()
		{
			OnBackButton();
		}

		protected virtual void OnBackButton()
		{
		}

		public INavigationPage NavPage => DIContainer.Instance.Resolve<INavigationPage>();

		protected void InternalOnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
		{

			if (this is IKeyboardHandler keyboardHandler)
			{
				keyboardHandler.OnKeyboardEvent(keyboardHeight, keyboardOpen);
			}
		}

		/// <summary>
		/// Keyboard notifications reach only the popup itself, and only when it implements
		/// IKeyboardHandler; On_KeyboardShowHide is not called from here.
		/// </summary>
		public void NotifyOnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
		{
			InternalOnKeyboardEvent(keyboardHeight, keyboardOpen);
		}
	}
}
