/*
 * Lets each cache entry type compare itself against its own parameter type, so a cached entry can
 * be matched by request parameters alone.
 */
namespace BelviLix
{
    // The cache entries' IEquatable half: an entry equals the parameters it was built from.

    public partial class CloseedBatchCacheModel
    {
        /// <summary>
        /// The two-argument Equals is the static object.Equals: both null gives true, one null
        /// gives false, otherwise the parameters' own Equals decides.
        /// </summary>
        public bool Equals(ClosedBatchCacheModelParams other) => Equals(CacheParams, other);
    }

    public partial class OpenBatchCacheModel
    {
        public bool Equals(OpenBathcCacheModelParams other) => Equals(CacheParams, other);
    }

    public partial class CustomerCacheModel
    {
        public bool Equals(CustomerCacheModelParams other) => Equals(CacheParams, other);
    }

    public partial class RecurringSchedulesCacheModel
    {
        public bool Equals(RecurringSchedulesCacheModelParams other) => Equals(CacheParams, other);
    }

    public partial class TransactionHistoryCacheModel
    {
        public bool Equals(TransactionHistoryCacheModelParams other) => Equals(CacheParams, other);
    }
}
