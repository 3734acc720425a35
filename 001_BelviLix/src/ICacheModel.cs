/*
 * Holds a cached U with its T parameters; equatable to a T.
 */
namespace BelviLix
{
    public interface ICacheModel<U, T> : System.IEquatable<T>
    {
        U CacheModel { get; }
        T CacheParams { get; set ; }

        void CleanCacheModel();
    }
}
