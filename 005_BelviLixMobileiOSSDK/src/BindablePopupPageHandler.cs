/*
 * Keeps keyboard will-show and will-hide observers for a popup page. They are registered on
 * ConnectHandler and on ViewWillAppear, and removed on DisconnectHandler or when the controller
 * leaves its parent. Both notifications go to NotifiOnKeyboardEvent, with true for show and false
 * for hide.
 */
using Foundation;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;
using UIKit;

namespace BelviLix.Mobile.iOS.SDK
{
	public partial class BindablePopupPageHandler : PageHandler
	{
		public void ViewWillAppear(bool animated, UIView view)
		{
			RegisterForKeyboardNotifications();
		}

		public void DidMoveToParentViewController(UIViewController parent, UIViewController parentViewController)
		{
			UnregisterForKeyboardNotifications();
		}

		protected override void ConnectHandler(ContentView nativeView)
		{
			base.ConnectHandler(nativeView);

			RegisterForKeyboardNotifications();
		}

		protected override void DisconnectHandler(ContentView nativeView)
		{
			base.DisconnectHandler(nativeView);
			UnregisterForKeyboardNotifications();
		}

		private void RegisterForKeyboardNotifications()
		{
			// Disposes any existing tokens first, because registration happens on both connect and
			// appear. Without this step, each notification would gain a second observer.
			_willShowToken?.Dispose();
			_willHideToken?.Dispose();

			_willShowToken = UIKeyboard.Notifications.ObserveWillShow(OnKeyboardShow);
			_willHideToken = UIKeyboard.Notifications.ObserveWillHide(OnKeyboardHide);
		}

		private void OnKeyboardShow(object sender, UIKeyboardEventArgs args)
		{
			NotifiOnKeyboardEvent(args, true);
		}

		private void OnKeyboardHide(object sender, UIKeyboardEventArgs args)
		{
			NotifiOnKeyboardEvent(args, false);
		}

		private void NotifiOnKeyboardEvent(UIKeyboardEventArgs args, bool isKeyboardOpen)
		{

		}

		/// <summary>
		/// Nulls the tokens after disposing them, so later null-conditional disposals do nothing.
		/// </summary>
		private void UnregisterForKeyboardNotifications()
		{
			_willShowToken?.Dispose();
			_willHideToken?.Dispose();

			_willShowToken = null;
			_willHideToken = null;
		}
	}
}
