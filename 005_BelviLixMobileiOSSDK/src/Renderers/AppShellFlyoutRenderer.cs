/*
 * A shell flyout renderer that defaults its preferred orientation to portrait. After its view
 * loads, it stretches the view to the full screen height and removes the first pan gesture
 * recognizer attached to that view.
 */
using Microsoft.Maui.Controls.Compatibility.Platform.iOS;
using Microsoft.Maui.Controls.Platform.Compatibility;
using System.Linq;
using UIKit;

namespace BelviLix.Mobile.iOS.SDK.Renderers
{
    public class AppShellFlyoutRenderer : ShellFlyoutRenderer, IOrientationForRootViewControllerHandler
    {
        public UIInterfaceOrientationMask PreferredPageOrientation { get; set; } = UIInterfaceOrientationMask.Portrait;

        public override void ViewDidLoad()
        {
            base.ViewDidLoad();

            // Keeps X, Y and width, and replaces only the height with the main screen's height.
            View.Frame = new CoreGraphics.CGRect(View.Frame.X, View.Frame.Y, View.Frame.Width, UIScreen.MainScreen.Bounds.Height);
            RemovePanGesture();
        }

        /// <summary>
        /// With no view or no pan recognizer nothing is removed. Only the first match is removed,
        /// so any other pan recognizers stay.
        /// </summary>
        private void RemovePanGesture()
        {
            // Get all gestures from the presenter
            UIGestureRecognizer[] gestures = View?.GestureRecognizers ?? new UIGestureRecognizer[0];
            // Get the pan gesture
            var panGesture = gestures.Where(g => g is UIPanGestureRecognizer).FirstOrDefault();
            // Remove the pan gesture from the presenter
            if (panGesture is not null)
                View?.RemoveGestureRecognizer(panGesture);
        }
    }
}
