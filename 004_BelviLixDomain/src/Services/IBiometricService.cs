/*
 * Stores, reads and clears the credential data used for biometric sign-in, and both writes report
 * success as a bool.
 */
using BelviLix.Domain.Models;
using System.Threading.Tasks;

namespace BelviLix.Domain.Services
{
    public interface IBiometricService
    {
        Task<BiometricCredentialData> GetBiometricCredentialData();
        Task<bool> PersistBiometricCredentialData(BiometricCredentialData biometricCredentialData);
        Task<bool> ClearBiometricCredentialData();
    }
}
