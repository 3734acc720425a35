/*
 * Lookup parameters for closed and open batch queries, also used as the cache key that
 * CacheViewModel compares with Equals. Closed-batch params carry their own batch number and date
 * range, which is converted only for Custom.
 */
using BelviLix.Common;

using BelviLix.Domain.Models;
using System;

namespace BelviLix
{
    public class ClosedBatchCacheModelParams : ICacheModelParams,
                                               ICacheModelParams<ClosedBatchCacheModelParams>
    {
        public Guid MerchantId { get; set; }
        public HistoryDate HistoryDate { get; set; }
        public DateTime? BeginDate { get; set; }
        public DateTime? EndDate { get; set; }
        public string BatchNumber { get; set; }
        public int MaxRecords { get; set; }
        public int Offset { get; set; }
        public int Limit { get; set; }
        public int RowCount { get; set; }
        public string Fields { get; set; }
    }

    public class OpenBathcCacheModelParams : ICacheModelParams,
                                               ICacheModelParams<OpenBathcCacheModelParams>
    {
        public Guid MerchantId { get; set; }

        /// <summary>
        /// Used when set, and stamped onto the last batch request if it parses as a Guid. When
        /// empty, the dropdown's selected DBA is used.
        /// </summary>
        public string DBANumber { get; set; }
        public int Offset { get; set; }
        public int Limit { get; set; }
        public int RowCount { get; set; }
        public string Fields { get; set; }
    }
}
