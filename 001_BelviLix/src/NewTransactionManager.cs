/*
 * Implements INewTransactionManager with a single operation, logout, which awaits the
 * authentication service. It also stores the ViewModelResolver passed to its constructor.
 */
using System.Threading.Tasks;
using BelviLix.Domain;
using BelviLix.Domain.Services;
using BelviLix.Domain.Args;

namespace BelviLix
{
    public class NewTransactionManager : INewTransactionManager
    {
        readonly IAuthenticationService authenticationService;
        ViewModelResolver ViewModelResolver { get; }
        public NewTransactionManager(IAuthenticationService authenticationService, ViewModelResolver viewModelResolver)
        {
            ViewModelResolver = viewModelResolver;
            this.authenticationService = authenticationService;
        }

        /// <summary>
        /// HomeViewModel awaits this before switching to the login screen, so the login screen
        /// appears only after LogoutAsync completes.
        /// </summary>
        public async Task Logout()
        {
            await authenticationService.LogoutAsync();   
        }
    }
}
