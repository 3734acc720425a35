/*
 * Tracks the keyboard height for a page and re-arranges the page only when the keyboard switches
 * between hidden and shown. Observers are registered in ViewWillAppear and their tokens are
 * disposed in ViewWillDisappear. Both handlers compare the visibility implied by _keyboardInsets
 * before and after updating it.
 */
using System;
using CoreGraphics;
using Foundation;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;
using UIKit;

namespace BelviLix.Mobile.iOS.SDK
{
	public partial class BindablePageHandler : PageHandler, IDisposable
	{
		public void Dispose()
		{
			Dispose(true);
		}

		public BindablePageHandler()
		{
		}

		public void ViewWillAppear(bool animated)
		{
			RegisterObservers();
		}

		public void ViewWillDisappear(bool animated)
		{
			UnregisterAllObservers();
		}

		private void ShowHandler(object sender, UIKeyboardEventArgs args)
		{
			// Skips unloaded pages and pages without a MauiContext; _keyboardInsets is then left
			// unchanged as well.
			if (VirtualView == null || !VirtualView.IsLoaded || MauiContext == null)
				return;

			// isKeyboardShowing holds the state before the update and wasKeyboardShowing the state
			// after it. For example, 0 becoming 300 triggers a re-layout, while 300 becoming 250
			// keeps both true and returns early.
			var isKeyboardShowing = _keyboardInsets > 0;
			_keyboardInsets = (int)args.FrameEnd.Height;
			var wasKeyboardShowing = _keyboardInsets > 0;

			if (isKeyboardShowing == wasKeyboardShowing)
				return;

			// Arranges the virtual view with the recalculated frame, then marks the native view so
			// UIKit lays it out again.
			VirtualView.Arrange(CalculateFrame());
			PlatformView.SetNeedsLayout();
		}

		private void HideHandler(object sender, UIKeyboardEventArgs args)
		{
			if (VirtualView == null || !VirtualView.IsLoaded || MauiContext == null)
				return;

			var isKeyboardShowing = _keyboardInsets > 0;
			_keyboardInsets = 0;
			var wasKeyboardShowing = _keyboardInsets > 0;

			if (isKeyboardShowing == wasKeyboardShowing)
				return;

			VirtualView.Arrange(CalculateFrame());
			PlatformView.SetNeedsLayout();
		}

		private void UnregisterAllObservers()
		{
			// Each token is nulled after disposal, so a repeated call is harmless.
			_willShowToken?.Dispose();
			_willShowToken = null;

			_willHideToken?.Dispose();
			_willHideToken = null;
		}
	}
}
