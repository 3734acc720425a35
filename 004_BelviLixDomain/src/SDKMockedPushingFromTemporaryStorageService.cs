using BelviLix.Common;

using BelviLix.Mobile.Data.Http;

using Newtonsoft.Json;

namespace BelviLix.Domain
{
    public partial class SDKMockedPushingFromTemporaryStorageService : IRapid7PushingFromTemporaryStorageService
    {

    }
}
