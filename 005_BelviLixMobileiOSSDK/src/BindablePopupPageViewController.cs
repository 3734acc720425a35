/*
 * Forwards the appear and parent-removal events to the current view's handler, but only when that
 * handler is a BindablePopupPageHandler.
 */
using Microsoft.Maui.Platform;
using UIKit;

namespace BelviLix.Mobile.iOS.SDK
{
	internal class BindablePopupPageViewController : PageViewController
	{
		public override void ViewWillAppear(bool animated)
		{
			base.ViewWillAppear(animated);
			(CurrentView?.Handler as BindablePopupPageHandler)?.ViewWillAppear(animated, View);
		}

		public override void DidMoveToParentViewController(UIViewController parent)
		{
			base.DidMoveToParentViewController(parent);
			// A null parent means the controller is being removed from its container, which is
			// when the handler drops its keyboard observers.
			if (parent == null)
				(CurrentView?.Handler as BindablePopupPageHandler)?.DidMoveToParentViewController(parent, this);
		}
	}
}
