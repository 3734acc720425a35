/*
 * Contract that returns the cached portal flags record synchronously.
 */
namespace BelviLix.Domain.Services
{
    public interface IPortalFlagsCache
    {
        GalnelorPortalFlagsRecordData LoadPortalFlagsCache();
    }
}
