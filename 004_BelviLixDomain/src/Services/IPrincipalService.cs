using BelviLix.Domain.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BelviLix.Domain.Services
{
    /// <summary>
    /// The current account principal; several may exist, one selected.
    /// </summary>
    public interface IPrincipalService
    {
        Task<bool> SetPrincipalAsync(Principal principal);

        /// <summary>
        /// Selects a principal by key instead of a full object.
        /// </summary>
        Task<bool> SetPrincipalAsync(string principalKey);

        Task<Principal> GetPrincipalAsync();

        /// <summary>
        /// Null when no principal is set.
        /// </summary>
        Task<int?> GetPrincipalIdAsync();

        Task<IEnumerable<PrincipalSimple>> GetPrincipalsSimpleAsync();

        Task<PrincipalSimple> GetSelectedPrincipalAsync();

        PrincipalSimple GetSelectedPrincipal();

        /// <summary>
        /// The selected principal (its MID), as the payment engine's metrics name the merchant; null when none is set.
        /// </summary>
        PrincipalSimple PrincipalDetails { get; }

        Task<bool> DeletePrincipalAsync();

        /// <summary>
        /// The request fields a remote log must not show (Rapid7LoggerService masks them).
        /// </summary>
        Task<List<string>> GetSensitiveFieldsList();
    }
}
