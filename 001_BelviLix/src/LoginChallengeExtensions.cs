using System.Threading.Tasks;
using Autofac;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;

namespace BelviLix.Helpers.Extensions
{
    public static class LoginChallengeExtensions
    {
        /// <summary>
        /// Opens the code confirmation for a log-in that waits on an MFA code, as the log-in page
        /// does; false when the log-in waits on none.
        /// </summary>
        public static async Task<bool> HandleMFAChallenge(this Login login)
        {
            if (login.Result != LoginResult.RequiresMFA)
                return false;
            var viewModel = new ConfirmCodeViewModel(DIContainer.Instance.Resolve<IAuthenticationService>(), login);
            await DIContainer.Instance.Resolve<INavigationPage>().PushProviderModalAsync(DIContainer.Instance.Resolve<IPageResolver>().Resolve(viewModel));
            return true;
        }
    }
}
