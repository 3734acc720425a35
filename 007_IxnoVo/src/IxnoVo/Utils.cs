/*
 * Presents an SDK view controller on top of whatever the app currently shows.
 * GetVisibleViewController picks a root from the key window at the normal level, or else from a
 * normal-level window that has a root, follows PresentedViewController up to the top, and steps
 * into the last child of a navigation controller. InternalShow presents the given controller
 * modally from the visible controller, or from its navigation controller when it has one. It sets
 * DismissViewController in the out parameter after presenting, and sets None and returns null on
 * each failure path it checks.
 */
using System;
using System.Linq;
using UIKit;

namespace IxnoVo
{
    enum SDKCloseActionToPerform { DismissViewController, None }

    static class Utils
    {
        internal static UIViewController InternalShow(UIViewController controller, out SDKCloseActionToPerform action)
        {
            if (controller == null)
            {
                Logger.Instance.LogMessage("CRITICAL error - nothing to show");

                action = SDKCloseActionToPerform.None;
                return null;
            }

            var vc = GetVisibleViewController();

            if (vc == null)
            {
                Logger.Instance.LogMessage("CRITICAL error - turns out something asked for SDK UI and poof - it disappeared. Aborting...");

                action = SDKCloseActionToPerform.None;
                return null;
            }

            UIViewController willPresent = null;

            if (vc.NavigationController != null)
            {
                Logger.Instance.LogMessage("Top most controller is UINavigationController");
                willPresent = vc.NavigationController;
            }
            else
            {
                Logger.Instance.LogMessage("Top most controller is of type [" + vc.GetType().FullName + "]");
                willPresent = vc;
            }

            if (willPresent == null)
            {
                Logger.Instance.LogMessage("No reference found for a controller which is supposed to present the Belvilix SDK view controller");

                action = SDKCloseActionToPerform.None;
                return null;
            }

            willPresent.PresentViewController(controller, true, delegate () {});

            action = SDKCloseActionToPerform.DismissViewController;
            // Returns the visible controller found above rather than the one that presented, so
            // inside a navigation stack this is the stack's top child.
            return vc;
        }

        internal static UIViewController GetVisibleViewController()
        {
            UIViewController viewController = null;
            var window = UIApplication.SharedApplication.KeyWindow;

            if (window != null && window.WindowLevel == UIWindowLevel.Normal)
            {
                viewController = window.RootViewController;
            }

            if (viewController == null)
            {
                // Windows are sorted by descending level, but the filter accepts only normal-level
                // ones with a root controller; when none matches, this throws, and the exception
                // passes out through InternalShow.
                window = UIApplication.SharedApplication.Windows.OrderByDescending(w => w.WindowLevel).FirstOrDefault(w => w.RootViewController != null && w.WindowLevel == UIWindowLevel.Normal);
                if (window == null) throw new InvalidOperationException("Could not find current view controller");

                viewController = window.RootViewController;
            }

            // Follows the modal chain to its top; for example, root, then a presented form, then a
            // controller presented by that form, ends at the last one.
            while (viewController.PresentedViewController != null)
            {
                viewController = viewController.PresentedViewController;
            }

            if (viewController is UINavigationController)
            {
                // Only a navigation controller at the top of the chain is unwrapped, to its last
                // pushed controller; any other container is returned as it is.
                viewController = ((UINavigationController)viewController).ViewControllers.Last();
            }

            return viewController;
        }
    }
}
