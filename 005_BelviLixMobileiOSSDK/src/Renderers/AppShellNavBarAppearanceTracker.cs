/*
 * A shell navigation bar appearance tracker. Whenever an appearance is given, it clears the bar's
 * background and shadow with empty images; when the appearance is null, it restores the default
 * background and shadow. It also takes the back indicator images from the back item's button
 * image. ResetAppearance does nothing, and Dispose only drops the stored shell context.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Platform;
using Microsoft.Maui.Controls.Platform.Compatibility;
using UIKit;

namespace BelviLix.Mobile.iOS.SDK.Renderers
{
    public class AppShellNavBarAppearanceTracker : IShellNavBarAppearanceTracker
    {
        private IShellContext _context;

        public AppShellNavBarAppearanceTracker(IShellContext context)
        {
            _context = context;
        }

        public void Dispose() 
        {
            _context = null;
        }

        public void ResetAppearance(UINavigationController controller)
        {
            // no-op
        }

        public void SetAppearance(UINavigationController controller, ShellAppearance appearance)
        {
            if (appearance == null)
            {
                SetEmptyAppearance(controller);
                return;
            }

            TryExpandTitleViewToEdge();

            // Empty UIImages for the background and shadow remove the bar's default background and
            // hairline.
            controller.NavigationBar.SetBackgroundImage(new UIImage(), UIBarMetrics.Default);
            controller.NavigationBar.ShadowImage = new UIImage();

            // With no back item, or a back button without an image, both indicator images become
            // null, which restores the system back chevron.
            controller.NavigationBar.BackIndicatorImage = controller.NavigationBar.BackItem?.BackBarButtonItem?.Image;
            controller.NavigationBar.BackIndicatorTransitionMaskImage = controller.NavigationBar.BackItem?.BackBarButtonItem?.Image;
        }

        private void SetEmptyAppearance(UINavigationController controller)
        {
            controller.NavigationBar.SetBackgroundImage(null, UIBarMetrics.Default);
            controller.NavigationBar.ShadowImage = null;
        }

        public void SetHasShadow(UINavigationController controller, bool hasShadow)
        {
            // An empty image hides the shadow line; null brings back the default shadow.
            controller.NavigationBar.ShadowImage = !hasShadow ? new UIImage() : null;
        }

        public void UpdateLayout(UINavigationController controller)
        {
            TryExpandTitleViewToEdge();
        }

        private void TryExpandTitleViewToEdge()
        {
        }
    }
}
