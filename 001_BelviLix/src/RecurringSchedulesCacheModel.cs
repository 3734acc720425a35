/*
 * Recurring-schedule cache entry holding the response and the params it was fetched with.
 * CacheViewModel decides freshness by comparing these params with Equals, and CleanCacheModel
 * nulls both.
 */
using BelviLix.Common;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using System;

namespace BelviLix
{
    public partial class RecurringSchedulesCacheModel : ICacheModel<RecurringScheduleListResponse, RecurringSchedulesCacheModelParams>,
                                                IEquatable<RecurringSchedulesCacheModelParams>
    {
        private RecurringScheduleListResponse cacheModel;
        private RecurringSchedulesCacheModelParams cacheParams;

        public RecurringSchedulesCacheModel()
        {
        }

        public RecurringScheduleListResponse CacheModel
        {
            get => cacheModel;
            set => cacheModel = value;
        }

        public RecurringSchedulesCacheModelParams CacheParams
        {
            get => cacheParams;
            set => cacheParams = value;
        }

        public void CleanCacheModel()
        {
            CacheModel = null;
            CacheParams = null;
        }
    }
}
