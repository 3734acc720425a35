using System;
using Autofac;
using BelviLix.Domain;

namespace BelviLix.Mobile.Common.SDK
{
    /// <summary>
    /// The buffer of exceptions the platform catches: kept in the Rapid7 buffer file as unhandled exceptions and later
    /// pushed from it to the logging service (the container's Rapid7 temporary-storage services).
    /// </summary>
    public static class TemporaryStore
    {
        public static void AddException(Exception exception)
            => DIContainer.Instance.Resolve<IRapid7AddingToTemporaryStorageService>().AddExceptionToBufferFileAsync(exception, Rapid7Constants.UnhandledException).Wait();

        public static void PushExceptionsFromBufferToService()
            => DIContainer.Instance.Resolve<IRapid7PushingFromTemporaryStorageService>().PushExceptionsFromBufferFileToServiceAsync().Wait();
    }
}
