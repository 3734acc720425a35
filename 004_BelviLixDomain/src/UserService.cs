using System;
using System.Threading.Tasks;
using BelviLix.Mobile.Data.Storage;

namespace BelviLix.Domain
{
    /// <summary>
    /// Keeps the signed-in user's e-mail and the remember-me choice in storage.
    /// </summary>
    public class UserService : IUserService
    {
        private const string UserEmailKey = "user_email";
        private const string RememberMeKey = "remember_me";

        private readonly IStorageService storage;

        public UserService(IStorageService storage)
        {
            this.storage = storage;
        }

        public Task<bool> PersistUserEmail(string email)
        {
            return storage.SaveAsync(UserEmailKey, email);
        }

        public Task<bool> ClearPersistedUserEmail()
        {
            return storage.DeleteAsync(UserEmailKey);
        }

        public string GetPersistedUserEmail()
        {
            return storage.GetAsync(UserEmailKey).GetAwaiter().GetResult();
        }

        public Task<bool> SetRemeberMe(bool value)
        {
            return storage.SaveAsync(RememberMeKey, value.ToString());
        }

        public Task<bool> ClearRemeberMe()
        {
            return storage.DeleteAsync(RememberMeKey);
        }

        /// <summary>
        /// True once a signed-in user's e-mail is kept, i.e. the user gave real merchant credentials.
        /// </summary>
        public bool GaveUserMerchantId => !string.IsNullOrEmpty(GetPersistedUserEmail());

        public Nullable<bool> GetRemeberMe()
        {
            return bool.TryParse(storage.GetAsync(RememberMeKey).GetAwaiter().GetResult(), out var value) ? value : null;
        }
    }
}
