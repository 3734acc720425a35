/*
 * Builds the log-in MFA setup view model by handing both services unchanged to its base class.
 */
using BelviLix.Domain;
using BelviLix.Domain.Services;

namespace BelviLix
{
    public partial class LoginSetupMFAViewModel
    {
        public LoginSetupMFAViewModel(IAuthenticationService authenticationService, ISettingService settingService)
            : base(authenticationService, settingService)
        {
        }
    }
}
