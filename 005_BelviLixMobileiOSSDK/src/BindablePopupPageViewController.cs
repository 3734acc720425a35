using Microsoft.Maui.Platform;
using UIKit;

namespace BelviLix.Mobile.iOS.SDK
{
	internal class BindablePopupPageViewController : PageViewController
	{
		public override void ViewWillAppear(bool animated)
		{
			base.ViewWillAppear(animated);
		}

		public override void DidMoveToParentViewController(UIViewController parent)
		{
			(CurrentView?.Handler as BindablePopupPageHandler)?.DidMoveToParentViewController(parent, this);
		}
	}
}
