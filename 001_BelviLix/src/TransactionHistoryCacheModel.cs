/*
 * Transaction-history cache entry, also used for dashboard requests. It holds the
 * LastHistoryRequest response and the params that produced it, and CleanCacheModel nulls both.
 */
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using System;

namespace BelviLix
{
    public partial class TransactionHistoryCacheModel : ICacheModel<LastHistoryRequest, TransactionHistoryCacheModelParams>,
                                                IEquatable<TransactionHistoryCacheModelParams>
    {
        private LastHistoryRequest cacheModel;
        private TransactionHistoryCacheModelParams cacheParams;

        public LastHistoryRequest CacheModel
        {
            get => cacheModel;
            set => cacheModel = value;
        }

        public TransactionHistoryCacheModelParams CacheParams
        {
            get => cacheParams;
            set => cacheParams = value;
        }

        public TransactionHistoryCacheModel() : base()
        {

        }

        public void CleanCacheModel()
        {
            CacheModel = null;
            CacheParams = null;
        }
    }
}
