using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The app's shell once logged in: the side menu as the flyout and the screens in a
    /// CKNavigationPage as the detail.
    /// </summary>
    public class CKMasterDetailsPage : FlyoutPage
    {
        public CKMasterDetailsPage(Page menu, CKNavigationPage detail)
        {
            // A flyout page must have a title.
            menu.Title = menu.Title ?? string.Empty;
            Flyout = menu;
            Detail = detail;
            detail.MasterDetailsPage = this;
        }
    }
}
