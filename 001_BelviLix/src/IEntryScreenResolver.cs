using Autofac;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelviLix
{

    /// <summary>
    /// Gives the page to show at start, depending on whether the user is logged in.
    /// </summary>
    public interface IEntryScreenResolver
    {
        Page ResolveLoginScreen();
        Page ResolveRootScreen();

        /// <summary>The name of the screen a user signs in on.</summary>
        Task<string> getEntryScreenName() => Task.FromResult(nameof(LoginPage));

        /// <summary>
        /// Shows the named screen, the log-in screen or else the root screen, as the running
        /// application's page, in a navigation page of its own, over a new view model scope (as
        /// the app does for its entry screens).
        /// </summary>
        Task ResolveAsincFrom(string screenName)
        {
            DIContainer.Instance.Resolve<ViewModelResolver>().ResetScope();
            Application.Current.MainPage = CKNavigationPage.Create(screenName == nameof(LoginPage) ? ResolveLoginScreen() : ResolveRootScreen());
            return Task.CompletedTask;
        }
    }
}
