using System;
using System.Threading.Tasks;
using BelviLix.Common;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// What BaseFilterViewModel's back handler runs on: the navigation of the app's page stack, and
    /// a guard that logs a failed step instead of losing it in the async void handler.
    /// </summary>
    public abstract partial class BaseFilterViewModel
    {
        private INavigation _navigationService => ((Page)NavPage).Navigation;

        private async Task SafePerform(Func<Task> action)
        {
            try
            {
                await action();
            }
            catch (Exception ex)
            {
                DIContainer.Instance.Resolve<ILogger>().LogError(ex);
            }
        }
    }
}
