/*
 * Counts how often each page is used, keeping all counts in one JSON dictionary under a single
 * storage key, and decides when to offer an app review popup. SetAppUsed loads that dictionary,
 * adds one to a page's count and saves it back. MayBeShowReviewPopup reads the same dictionary and
 * checks the page against the threshold. ClearUsedApps overwrites the dictionary with an empty
 * one, which resets every count.
 */
using BelviLix.Common;
using BelviLix.Domain.Services;
using BelviLix.Mobile.Data.Storage;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BelviLix.Domain
{
    public class AppReviewService : BaseService, IAppReviewService
    {
        private readonly IStorageService storageService;
        private readonly IUserService userService;

        private const string AppReviewStorageKey = "N7L6NLN4ZXXUJRKRYERU";

        /// <summary>
        /// Compared with &gt;=, so a page becomes eligible on its fifth recorded use and stays
        /// eligible for every later use until the counts are cleared.
        /// </summary>
        private const int CountForShowingAppReviewPopup = 5;

        public AppReviewService(IStorageService storageService, IUserService userService, ILogger logger) : base(logger)
        {
            this.storageService = storageService;
            this.userService = userService;
        }

        public async Task SetAppUsed(string pageName)
        {
            // A missing or unparseable stored value starts from an empty dictionary, so a
            // corrupted entry resets all page counts on the next save.
            Dictionary<string, int> dic;

            //Load
            try
            {
                var data = await this.storageService.GetAsync(AppReviewStorageKey);

                if (data == null)
                {
                    dic = new Dictionary<string, int>();
                }
                else
                {
                    dic = JsonConvert.DeserializeObject<Dictionary<string, int>>(data);
                }
            }
            catch (JsonException)
            {
                //NOTE: If Database was broken
                dic = new Dictionary<string, int>();
            }

            //Add
            var count = dic.ContainsKey(pageName) ? dic[pageName] : 0;
            // Example: a stored {"NewTransaction":4} gives a count of 5, which is written back and
            // meets the threshold.
            count++;

            dic[pageName] = count;

            //Save
            try
            {
                await this.storageService.SaveAsync(AppReviewStorageKey, JsonConvert.SerializeObject(dic));
            }
            catch (JsonException)
            {
                //NOTE: Very rare situation
            }
        }

        /// <summary>
        /// Resets the counts only when the user service reports that no merchant id was given;
        /// otherwise the stored counts are left as they are.
        /// </summary>
        public async Task ClearUsedApps()
        {
            //If it was fake sign in
            if (!userService.GaveUserMerchantId)
            {
                //NOTE: May be have been opened for evaluation of the user
                await storageService.SaveAsync(AppReviewStorageKey, JsonConvert.SerializeObject(new Dictionary<string, int>()));
            }
        }

        public async Task<bool> NoticeTransactionSuccessfuklAndAskForReview()
        {
            // The use is recorded before the check, so the call that brings the count to five
            // already returns true.
            await SetAppUsed(TransactionPageName);
            return await MayBeShowReviewPopup(TransactionPageName);
        }

        private const string TransactionPageName = "NewTransaction";

        public async Task<bool> MayBeShowReviewPopup(string pageName)
        {
            var dic = await GetUsedApps();

            var count = dic.ContainsKey(pageName) ? dic[pageName] : 0;
            return count >= CountForShowingAppReviewPopup;
        }

        /// <summary>
        /// Uses the same loading rules as SetAppUsed: no stored value or invalid JSON gives an
        /// empty dictionary, so every page then has a count of zero.
        /// </summary>
        private async Task<Dictionary<string, int>> GetUsedApps()
        {
            try
            {
                var data = await this.storageService.GetAsync(AppReviewStorageKey);

                if (data == null)
                {
                    return new Dictionary<string, int>();
                }

                return JsonConvert.DeserializeObject<Dictionary<string, int>>(data);
            }
            catch (JsonException)
            {
                //NOTE: Maybe database has been broken
                return new Dictionary<string, int>();
            }
        }
    }
}
