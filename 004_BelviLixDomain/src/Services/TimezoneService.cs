/*
 * Saves, reads and clears a user's timezone under one storage key. Reads fall back to a fixed
 * Canadian zone for Canadian principals, otherwise to the lookup service's default.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BelviLix.Domain.Models;
using BelviLix.Mobile.Data.Storage;

namespace BelviLix.Domain.Services
{
    public class TimezoneService : ITimezoneService
    {
        #region Memebers
        private readonly IStorageService storageService;
        private readonly ILookupService lookupService;
        private readonly IPrincipalService principalService;

        /// <summary>
        /// The same key is used by save, read and clear, so all three act on one stored entry.
        /// </summary>
        private const string KeyTimezone = "gB1LgCiqPeXpur8pkZux";
        #endregion

        #region Constructor
        public TimezoneService(IStorageService storageService, ILookupService lookupService, IPrincipalService principalService)
        {
            this.storageService = storageService;
            this.lookupService = lookupService;
            this.principalService = principalService;
        }
        #endregion

        #region Methods
        public async Task<bool> ClearPersistedUserTimezone()
        {
            try
            {
                return await storageService.DeleteAsync(KeyTimezone);
            }
            catch
            {

                // Any exception from deletion is reported as a failed clear instead of being
                // thrown.
                return false;
            }
        }

        public async Task<string> GetPersistedUserTimezone()
        {

            string stored = await storageService.GetAsync(KeyTimezone);
            // Whitespace-only stored values count as missing and lead to a default.
            if (!string.IsNullOrWhiteSpace(stored))
            {
                return stored;
            }
            // If principalService is null, principal is null too, and the general default is
            // returned.
            Principal principal = this.principalService?.GetPrincipalAsync().Result;
            if (principal?.IsCanadian() == true)
            {
                return GetCanadianDefaultTimezone();
            }
            return GetDefaultTimezone();
        }

        public async Task<bool> PersistUserTimezone(string timezone)
        {
            // Null or empty input clears the entry; whitespace-only input is still saved, though
            // reads treat it as missing.
            if (string.IsNullOrEmpty(timezone)) return await ClearPersistedUserTimezone();

            return await storageService.SaveAsync(KeyTimezone, timezone);
        }

        public IEnumerable<string> GetAllTimezones()
        {
            return lookupService.GetTimezones();
        }

        public string GetDefaultTimezone()
        {
            return lookupService.DefaultTimezone;
        }

        public string GetCanadianDefaultTimezone()
        {
            return "Canada/Central";
        }
        #endregion
    }
}
