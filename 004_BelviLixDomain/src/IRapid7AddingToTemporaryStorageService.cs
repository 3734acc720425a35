/*
 * Contract for appending an exception, tagged with an error type, to a buffer file.
 */
using System;
using System.Threading.Tasks;

namespace BelviLix.Domain
{
    public interface IRapid7AddingToTemporaryStorageService
    {
        Task AddExceptionToBufferFileAsync(Exception exception, string errorType);
    }
}
