/*
 * Contract for fetching a KeyDetails permission record asynchronously, holding it in a readable
 * and writable CurrentUserPermission property, and clearing or resetting it through awaitable
 * calls, plus an asynchronous yes-or-no check.
 */
using BelviLix.Domain.Models;
using System.Threading.Tasks;

namespace BelviLix.Domain.Services
{
    public interface IUserPermissionService
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        Task<KeyDetails> GetUserPermissionsAsync();

        KeyDetails CurrentUserPermission { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        Task ClearUserPermissions();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        Task ResetUserPermissions();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        Task<bool> HasFirstPageAfterLogin();

        /// <summary>
        /// This is a parameterless Action, so subscribers learn only that permissions changed and
        /// must read CurrentUserPermission to get the new value.
        /// </summary>
        event System.Action OnUserPermissionChanged;
    }
}
