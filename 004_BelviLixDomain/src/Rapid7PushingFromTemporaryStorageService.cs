/*
 * Sends every buffered exception record to the logging HTTP service. The records are read back
 * from the buffer file and sent one at a time in stored order. Each record's message, source and
 * stack trace are passed directly. The error type, device details and original timestamp are added
 * as extra fields through a callback.
 */
using System.Threading.Tasks;

using BelviLix.Common;

using BelviLix.Mobile.Data.Http;

using Newtonsoft.Json;

namespace BelviLix.Domain
{
    public class Rapid7PushingFromTemporaryStorageService : BaseRapid7TemporaryStorageService, IRapid7PushingFromTemporaryStorageService
    {
        private readonly IHttpLoggerService httpLoggerService;

        public Rapid7PushingFromTemporaryStorageService(IHttpLoggerService httpLoggerService)
            :base()
        {
            this.httpLoggerService = httpLoggerService;
        }

        public async Task PushExceptionsFromBufferFileToServiceAsync()
        {
            // Reads the whole buffer as written by the adding service.
            var exceptions = await this.DeserializeListOfExceptions();

            foreach (var exception in exceptions)
            {
                // Each send is awaited before the next one starts. If a send throws, the loop
                // stops and the remaining records are not sent.
                await this.httpLoggerService.LogExceptionWithDefaultIdentifier(exception,
                    exception.ExceptionMessage,
                    exception.ExceptionSource,
                    exception.ExceptionStackTrace,
                    extraFields =>
                    {
                        // nameof supplies the field keys, so each key is the property name, such
                        // as "ErrorType".
                        extraFields.Add(nameof(exception.ErrorType), exception.ErrorType);
                        extraFields.Add(nameof(exception.DeviceModel), exception.DeviceModel);
                        extraFields.Add(nameof(exception.DeviceManufacturer), exception.DeviceManufacturer);
                        extraFields.Add(nameof(exception.DeviceOSVersion), exception.DeviceOSVersion);
                        extraFields.Add(nameof(exception.ExceptionDateTime), exception.ExceptionDateTime);
                    }
                );
            }
        }
    }
}
