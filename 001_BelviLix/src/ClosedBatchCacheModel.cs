/*
 * Cache entries for closed and open batches. Each holds a service response and the params it was
 * fetched with, which CacheViewModel compares against new requests. CleanCacheModel nulls both
 * properties.
 */
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using System;

namespace BelviLix
{
    public partial class CloseedBatchCacheModel : ICacheModel<BatchResponse, ClosedBatchCacheModelParams>,
                                        IEquatable<ClosedBatchCacheModelParams>
    {

        public BatchResponse CacheModel { get; set; }
        public ClosedBatchCacheModelParams CacheParams { get; set; }

        public void CleanCacheModel()
        {
            CacheModel = null;
            CacheParams = null;
        }
    }

    public partial class OpenBatchCacheModel : ICacheModel<OpenBatchCacheResponse, OpenBathcCacheModelParams>,
                                        IEquatable<OpenBathcCacheModelParams>
    {
        public OpenBatchCacheResponse CacheModel { get; set; }
        public OpenBathcCacheModelParams CacheParams { get; set; }

        public void CleanCacheModel()
        {
            CacheModel = null;
            CacheParams = null;
        }
    }

    /// <summary>
    /// Result of the open-batch lookup. It pairs the batch response with the last batch request
    /// that supplied its dates, and either member may be null when its call failed.
    /// </summary>
    public class OpenBatchCacheResponse
    {
        public BatchResponse BatchResponse { get; set; }
        public LastHistoryRequest LastHistoryRequest { get; set; }
    }

}
