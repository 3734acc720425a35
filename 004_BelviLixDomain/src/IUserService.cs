/*
 * Persists and reads the remembered user e-mail and remember-me choice; GetRemeberMe returns a
 * nullable bool so an unset choice can be told apart from false.
 */
using System;
using System.Threading.Tasks;
namespace BelviLix.Domain
{
    public interface IUserService
    {
        Task<bool> PersistUserEmail(string email);

        Task<bool> ClearPersistedUserEmail();

        string GetPersistedUserEmail();

        Task<bool> SetRemeberMe(bool value);

        Task<bool> ClearRemeberMe();

        Nullable<bool> GetRemeberMe();

        bool GaveUserMerchantId { get; }
    }
}
