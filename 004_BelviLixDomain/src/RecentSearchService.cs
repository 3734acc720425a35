/*
 * Keeps up to 15 recent search strings, newest first, as a single JSON array stored under one
 * fixed storage key. Saving reads the current list, puts the new entry at the front, trims the
 * list and writes the whole array back. Every method catches exceptions and reports failure as
 * null or false.
 */
using BelviLix.Mobile.Data.Storage;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BelviLix.Domain
{
    public class RecentSearchService : IRecentSearchService
    {
        private const string BatchRecentSearchKey = "5MXBdvvxKs4bAgw6L_YX";
        private readonly IStorageService storageService;
        public RecentSearchService(IStorageService storageService)
        {
            this.storageService = storageService;
        }

        public async Task<IEnumerable<string>> GetBatchRecentSearch()
        {
            try
            {
                var stored = await storageService.GetAsync(BatchRecentSearchKey);
                if (stored != null)
                {
                    // A missing key yields an empty list; JSON that cannot be read lands in the
                    // catch and returns null.
                    return JsonConvert.DeserializeObject<List<string>>(stored);
                }
                else
                {
                    return new List<string>();
                }


            }
            catch (Exception)
            {
                return null;
            }
        }

        public async Task<bool> PresistBatchRecentSearch(string search)
        {
            try
            {
                // If the read returned null, ToList throws and the method returns false without
                // writing anything.
                var stored = (await GetBatchRecentSearch()).ToList();
                // Duplicates are kept, so searching the same term twice stores it twice.
                stored.Insert(0, search);
                // With 15 entries already stored, the insert makes 16, count becomes 15 and the
                // oldest entry is dropped.
                int count = stored.Count() <= 15 ? stored.Count() : 15;
                var asJson = JsonConvert.SerializeObject(stored.GetRange(0, count), Formatting.None);

                return await storageService.SaveAsync(BatchRecentSearchKey, asJson);
            }
            catch (Exception)
            {
                return false;
            }

        }


        public async Task<bool> DeleteBatchRecenSearch()
        {
            try
            {
                // Returns the storage service's own result; an exception becomes false.
                return await storageService.DeleteAsync(BatchRecentSearchKey);
            }
            catch (Exception)
            {
                return false;
            }
        }

    }
}
