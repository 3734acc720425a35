/*
 * Page controller that turns off the navigation controller's interactive swipe-back gesture, both
 * when the page appears and before it disappears.
 */
using Microsoft.Maui.Platform;
using UIKit;

namespace BelviLix.Mobile.iOS.SDK
{
	internal class BindablePageViewController : PageViewController
	{
		public override void ViewWillAppear(bool animated)
		{
			base.ViewWillAppear(animated);

			TryRemoveSwipePop();
		}

		public override void ViewWillDisappear(bool animated)
		{
			// Runs before the base call, so the gesture is already off while the disappearance
			// proceeds.
			TryRemoveSwipePop();

			base.ViewWillDisappear(animated);
		}

		private void TryRemoveSwipePop()
		{
			// Does nothing when the page is not hosted in a UINavigationController.
			if (NavigationController is UINavigationController navigationController)
			{
				navigationController.InteractivePopGestureRecognizer.Enabled = false;
			}
		}
	}
}
