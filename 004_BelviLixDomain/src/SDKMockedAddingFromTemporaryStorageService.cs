using BelviLix.Mobile.Data.Http;

namespace BelviLix.Domain
{
    public class SDKMockedAddingFromTemporaryStorageService : IRapid7AddingToTemporaryStorageService
    {

    }
}
