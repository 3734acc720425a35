/*
 * Keeps a JSON file on the device that buffers exception records. Creating any derived service
 * runs the base constructor, which sets up the buffer file first. Adding an exception reads the
 * whole stored list, appends one record and rewrites the entire file.
 */
using System;
using System.IO;
using System.Threading.Tasks;

using Newtonsoft.Json;

using Xamarin.Essentials;

namespace BelviLix.Domain
{
    public partial class BaseRapid7TemporaryStorageService
    {
        /// <summary>
        /// Location of the buffer file read and written by the derived services.
        /// </summary>
        internal string ExceptionBufferFilePath;

        public BaseRapid7TemporaryStorageService()
        {
            // Runs on every construction, so the file is prepared before any read or write.
            this.CreateExceptionFileIfNotExisted();
        }
    }
    public class Rapid7AddingToTemporaryStorageService : BaseRapid7TemporaryStorageService, IRapid7AddingToTemporaryStorageService
    {
        public Rapid7AddingToTemporaryStorageService() : base()
        {
        }

        public async Task AddExceptionToBufferFileAsync(System.Exception exception, string errorType)
        {
            // Captures device details and the exception at call time; the exception name is its
            // full type name, and the UTC time is turned into text with the current culture's
            // format.
            var model = new Rapid7ExceptionLogModel(errorType,
                DeviceInfo.Manufacturer,
                DeviceInfo.Model,
                DeviceInfo.Version.ToString(),
                exception.GetType().ToString(),
                DateTime.UtcNow.ToString(),
                exception.Message,
                exception.StackTrace,
                exception.Source);

            // The existing list comes back from the file so the new record is appended rather than
            // replacing earlier entries.
            var exceptions = await this.DeserializeListOfExceptions();

            exceptions.Add(model);

            var jsonExceptionsString = JsonConvert.SerializeObject(exceptions);

            // Overwrites the whole file with the complete list.
            File.WriteAllText(this.ExceptionBufferFilePath, jsonExceptionsString);
        }
    }
}
