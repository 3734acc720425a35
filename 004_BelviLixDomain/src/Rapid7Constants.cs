/*
 * Shared names for the exception buffer, plus the record type stored in it. The constants give the
 * buffer file name, the special folder used as its base, and two error-type labels. A record holds
 * device and exception details as text. Every property is set only through the constructor, so
 * records are immutable after creation.
 */
using System;
using Newtonsoft.Json;

namespace BelviLix.Domain
{
    public static class Rapid7Constants
    {
        /// <summary>
        /// Name of the JSON file holding buffered exception records.
        /// </summary>
        public static string ExceptionBufferFileName = "Rapid7Exceptions.json";

        /// <summary>
        /// A special-folder value rather than a path; it still has to be resolved to a directory.
        /// </summary>
        public static System.Environment.SpecialFolder ExceptionBufferFilePath = System.Environment.SpecialFolder.Personal;
        /// <summary>
        /// nameof makes each label equal its own property name, for example "UnhandledException".
        /// </summary>
        public static string UnhandledException => nameof(UnhandledException);
        public static string HandledException => nameof(HandledException);
    }
    /// <summary>
    /// With no parameterless constructor, Newtonsoft.Json rebuilds these records from the buffer
    /// file by matching JSON property names to this constructor's parameter names.
    /// </summary>
    public class Rapid7ExceptionLogModel
    {
        public Rapid7ExceptionLogModel(string errorType, 
            string deviceManufacturer,
            string deviceModel,
            string deviceOSVersion,
            string exceptionName, 
            string exceptionDateTime, 
            string exceptionMessage, 
            string exceptionStackTrace, 
            string exceptionSource)
        {
            this.ErrorType = errorType;
            this.DeviceManufacturer = deviceManufacturer;
            this.DeviceModel = deviceModel;
            this.DeviceOSVersion = deviceOSVersion;
            this.ExceptionName = exceptionName;
            this.ExceptionDateTime = exceptionDateTime;
            this.ExceptionMessage = exceptionMessage;
            this.ExceptionStackTrace = exceptionStackTrace;
            this.ExceptionSource = exceptionSource;
        }

        public string ErrorType { get; }
        public string DeviceManufacturer { get; }
        public string DeviceModel { get; }
        public string DeviceOSVersion { get; }
        public string ExceptionName { get; }

        public string ExceptionDateTime { get; }
        public string ExceptionMessage { get; }
        public string ExceptionStackTrace { get; }
        public string ExceptionSource { get; }
    }
}
