/*
 * Exposes a read-write UIInterfaceOrientationMask named PreferredPageOrientation for implementers
 * handling orientation for the root view controller.
 */
using UIKit;

namespace BelviLix.Mobile.iOS.SDK
{
	public interface IOrientationForRootViewControllerHandler
	{
		UIInterfaceOrientationMask PreferredPageOrientation { get; set; }
	}
}
