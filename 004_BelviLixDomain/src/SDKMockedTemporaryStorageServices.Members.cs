using System;
using System.Threading.Tasks;

namespace BelviLix.Domain
{
    /// <summary>
    /// The SDK keeps no Rapid7 buffer: an exception handed to the mock is not kept.
    /// </summary>
    public partial class SDKMockedAddingFromTemporaryStorageService
    {
        public Task AddExceptionToBufferFileAsync(Exception exception, string errorType) => Task.CompletedTask;
    }

    /// <summary>
    /// The SDK keeps no Rapid7 buffer, so there is nothing to push.
    /// </summary>
    public partial class SDKMockedPushingFromTemporaryStorageService
    {
        public Task PushExceptionsFromBufferFileToServiceAsync() => Task.CompletedTask;
    }
}
