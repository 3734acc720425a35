/*
 * Gives an HTTP logging service a wrapped IHttpService through a small base class. The service
 * also holds a logger, a principal service, a temporary-storage service, an enabled flag, and a
 * fallback text for unknown request URLs. Its shown helper masks the xKey entry of a request
 * payload dictionary in place.
 */
using BelviLix.Common;
using BelviLix.Mobile.Data.Http;
using BelviLix.Domain.Services;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;

namespace BelviLix.Domain
{
    public abstract class BaseRapid7HttpService
    {
        /// <summary>
        /// Protected so the derived service can issue requests through the wrapped instance.
        /// </summary>
        protected readonly IHttpService WrappedHttpService;

        protected BaseRapid7HttpService(IHttpService wrappedHttpService)
        {
            WrappedHttpService = wrappedHttpService;
        }
    }

    public partial class Rapid7HttpService : BaseRapid7HttpService, IHttpLoggerService
    {
        private readonly ILogger Logger;
        private readonly IPrincipalService PrincipalService;
        private readonly IRapid7AddingToTemporaryStorageService addingToTemporaryStorageService;
        private bool IsEnabled { get; }
      
        private const int LogsBatchSize = 10;

        private const string UnknownUrlValue = "[Unknown request URL]";

        private void RemoveSensitiveInformation(ref Dictionary<string, string> requestPayload)
        {
            string token = "xKey";
            // When the payload has no xKey entry, the dictionary is left unchanged.
            if (!requestPayload.ContainsKey(token))
                return;

            // Only the value is replaced, so the key remains and the payload keeps its shape.
            requestPayload[token] = "**********";
        }
    }
}
