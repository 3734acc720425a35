using BelviLix.Mobile.Data.Http;

namespace BelviLix.Domain
{
    public partial class SDKMockedAddingFromTemporaryStorageService : IRapid7AddingToTemporaryStorageService
    {

    }
}
