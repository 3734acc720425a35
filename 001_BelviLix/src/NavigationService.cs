using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// Reads the current page from the application's main page: the top of the detail's stack
    /// under a CKMasterDetailsPage, else the top of the navigation page's stack.
    /// </summary>
    public class NavigationService : INavigationService
    {
        public Task<BindablePage> GetCurrentBindablePageAsync()
        {
            var mainPage = Application.Current?.MainPage;
            var navigationPage = (mainPage as CKMasterDetailsPage)?.Detail as NavigationPage ?? mainPage as NavigationPage;
            var page = navigationPage != null ? navigationPage.Navigation.NavigationStack.LastOrDefault() : mainPage;
            return Task.FromResult(page as BindablePage);
        }
    }
}
