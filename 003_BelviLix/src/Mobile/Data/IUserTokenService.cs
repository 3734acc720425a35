/*
 * Defines asynchronous operations to read, store, clear and refresh user tokens; nullable
 * annotations apply from the directive onward.
 */
using BelviLix.Domain;
#nullable enable
using System.Threading.Tasks;
using BelviLix.Common;

namespace BelviLix.Mobile.Data
{
    public interface IUserTokenService
    {
        Task<UserTokens> GetUserTokensAsync();
        /// <summary>
        /// Stores the access, refresh and ID tokens together, reporting success as a bool.
        /// </summary>
        Task<bool> PersistsUserTokens(string accessToken, string refreshToken, string idToken);
        Task<bool> ClearUserTokensAsync();
        Task<ServiceResult> RefreshTokens();
    }
}
