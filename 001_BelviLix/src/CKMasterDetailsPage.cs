using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The app's shell once logged in: the side menu as the flyout and the screens in a
    /// CKNavigationPage as the detail.
    /// </summary>
    public class CKMasterDetailsPage : FlyoutPage, ISelfWiringView
    {
        public CKMasterDetailsPage(Page menu, CKNavigationPage detail)
        {
            // A flyout page must have a title.
            menu.Title = menu.Title ?? string.Empty;
            Flyout = menu;
            Detail = detail;
            detail.MasterDetailsPage = this;
        }

        /// <summary>
        /// Opens the side menu.
        /// </summary>
        public void Handle_OpenMenu(object sender, System.EventArgs e) => IsPresented = true;
    }
}
