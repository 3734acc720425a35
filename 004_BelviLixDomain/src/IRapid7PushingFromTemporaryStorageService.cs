/*
 * Contract for sending the exceptions held in the buffer file on to the service.
 */
using System.Threading.Tasks;

namespace BelviLix.Domain
{
    public interface IRapid7PushingFromTemporaryStorageService
    {
        Task PushExceptionsFromBufferFileToServiceAsync();
    }
}
