/*
 * Saves whether MFA is set up as the bool's text, "True" or "False", under one storage key.
 */
using System.Threading.Tasks;

namespace BelviLix.Domain.Services
{
    public partial class AuthenticationService
    {
        const string KeyStorageIsMFASetup = "IsMFASetup";

        public Task<bool> PersistIsMFASetup(bool isMFASetup) => storageService.SaveAsync(KeyStorageIsMFASetup, isMFASetup.ToString());
    }
}
