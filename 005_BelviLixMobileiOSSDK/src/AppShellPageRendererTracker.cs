/*
 * Subclasses the Shell page tracker so that after back-button behavior changes, toolbar updates
 * and title updates it may rebuild the navigation item's back bar button. The rebuild runs after
 * the base update each time. It does nothing when the page's back button behavior is explicitly
 * invisible or when running on iOS 13 or later, so it only acts on older iOS versions.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Platform.Compatibility;
using UIKit;

namespace BelviLix.Mobile.iOS.SDK
{
    public class AppShellPageRendererTracker : ShellPageRendererTracker
    {
        public AppShellPageRendererTracker(IShellContext context) : base(context)
        {
        }

        protected override void OnBackButtonBehaviorPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnBackButtonBehaviorPropertyChanged(sender, e);
            TryHideNativeBackButton();
        }

        protected override void UpdateToolbarItems()
        {
            base.UpdateToolbarItems();
            TryHideNativeBackButton();
        }

        protected override void UpdateTitle()
        {
            base.UpdateTitle();
            TryHideNativeBackButton();
        }

        private void TryHideNativeBackButton()
        {
            // A page with no back button behavior yields null here, and null == false is false, so
            // such pages continue to the rebuild.
            if (Shell.GetBackButtonBehavior(Page)?.IsVisible == false)
            {
                return;
            }

            // Any iOS 13+ device returns here, so the steps below only run on earlier versions.
            if (OperatingSystem.IsIOSVersionAtLeast(13))
            {
                return;
            }

            if (NavigationItem.BackBarButtonItem is UIBarButtonItem uIBarButtonItem)
            {
                if (uIBarButtonItem.Image is not null)
                {
                    // The replacement keeps the original target and action. Its image is the
                    // original re-rendered as a template image, falling back to the original image
                    // if that returns null. Any style other than Plain becomes Done.
                    NavigationItem.BackBarButtonItem = new UIBarButtonItem(uIBarButtonItem.Image.ImageWithRenderingMode(UIImageRenderingMode.AlwaysTemplate) ?? uIBarButtonItem.Image, (uIBarButtonItem.Style == UIBarButtonItemStyle.Plain) ? UIBarButtonItemStyle.Plain : UIBarButtonItemStyle.Done, uIBarButtonItem.Target, uIBarButtonItem.Action);
                    return;
                }
                // Without an image the button is rebuilt from its title, with the same style
                // mapping and the same target and action.
                NavigationItem.BackBarButtonItem = new UIBarButtonItem(uIBarButtonItem.Title, (uIBarButtonItem.Style == UIBarButtonItemStyle.Plain) ? UIBarButtonItemStyle.Plain : UIBarButtonItemStyle.Done, uIBarButtonItem.Target, uIBarButtonItem.Action);
            }
        }
    }
}
