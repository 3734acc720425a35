using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelviLix.Mobile.SDK.Common
{
    /// <summary>
    /// The default app's half the host and its interfaces call: the lifecycle hooks and the root
    /// screen (without a page, the start page SetStartPage resolves).
    /// </summary>
    public partial class DefaultApp
    {
        public AppState AppState { get; } = new AppState();

        // Its settings are loaded once, at construction; coming back or leaving changes nothing.
        public Task OnEnterForeground() => Task.CompletedTask;

        public Task OnEnterBackground() => Task.CompletedTask;

        public void UseRootScreen(Page pageToUse = null, bool usePageAsIs = false)
        {
            if (pageToUse == null)
            {
                SetStartPage();
                return;
            }

            MainPage = usePageAsIs ? pageToUse : new NavigationPage(pageToUse);
        }
    }
}
