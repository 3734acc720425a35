/*
 * A phone flyout page renderer that adds only a settable preferred orientation mask for the
 * orientation interface; its constructor adds nothing.
 */
using Microsoft.Maui.Controls.Handlers.Compatibility;
using Microsoft.Maui.Controls;
using UIKit;

namespace BelviLix.Mobile.iOS.SDK
{
    public class CKMasterDetailsPageHandler : PhoneFlyoutPageRenderer, IOrientationForRootViewControllerHandler
    {
        public UIInterfaceOrientationMask PreferredPageOrientation { get; set; }

        public CKMasterDetailsPageHandler()
        {
        }
    }
}
