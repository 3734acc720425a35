using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// An empty see-through page: on top of a navigation stack it means no screen is showing.
    /// </summary>
    public class TransparentPage : ContentPage
    {
        public TransparentPage()
        {
            BackgroundColor = Color.Transparent;
            NavigationPage.SetHasNavigationBar(this, false);
        }
    }
}
