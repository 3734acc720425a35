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
        /// <summary>
        /// The nav-bar icon a page shows when it names none.
        /// </summary>
        public const string DefaultHeaderIcon = null;

        public static NavigationHeaderViewModel HeaderViewModel { get; } = new NavigationHeaderViewModel();

        /// <summary>
        /// Goes back from the screen shown.
        /// </summary>
        public static Task PopAsync() => DIContainer.Instance.Resolve<INavigationPage>().PopProviderAsync();

        /// <summary>
        /// Shows a page of the given type modally, made with the view model.
        /// </summary>
        public static Task PresentModallyAsync<TPage>(BaseViewModel viewModel) where TPage : Page =>
            DIContainer.Instance.Resolve<INavigationPage>().PushProviderModalAsync((Page)System.Activator.CreateInstance(typeof(TPage), viewModel));

        public Task<BindablePage> GetCurrentBindablePageAsync()
        {
            var mainPage = Application.Current?.MainPage;
            var navigationPage = (mainPage as CKMasterDetailsPage)?.Detail as NavigationPage ?? mainPage as NavigationPage;
            var page = navigationPage != null ? navigationPage.Navigation.NavigationStack.LastOrDefault() : mainPage;
            return Task.FromResult(page as BindablePage);
        }
    }

    /// <summary>
    /// The nav bar of the page shown.
    /// </summary>
    public class NavigationHeaderViewModel
    {
        /// <summary>
        /// Sets the nav bar again from the shown page's view model.
        /// </summary>
        public async Task RebuildHeader()
        {
            var page = await new NavigationService().GetCurrentBindablePageAsync();
            if (page?.BindingContext is INavigableViewModel viewModel)
                DIContainer.Instance.Resolve<INavigationPage>().SetState(viewModel);
        }
    }
}
