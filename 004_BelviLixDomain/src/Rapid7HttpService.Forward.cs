/*
 * Wraps another IHttpService: the constructor hands it to the base constructor, the POST and PUT
 * calls pass every argument unchanged to WrappedHttpService and return its task as is, and the
 * four logging calls return a completed task without reading their arguments.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using BelviLix.Common;
using BelviLix.Domain.Services;
using BelviLix.Mobile.Data.Http;

namespace BelviLix.Domain
{
    /// <summary>
    /// The calls of Rapid7HttpService: requests pass through to the wrapped HTTP service; the Log*
    /// calls send nothing while IsEnabled is off, which nothing in this build turns on.
    /// </summary>
    public partial class Rapid7HttpService
    {
        /// <summary>
        /// Also keeps the logger, principal service and temporary-storage service for the rest of
        /// the class.
        /// </summary>
        public Rapid7HttpService(IHttpService wrappedHttpService, ILogger logger, IPrincipalService principalService,
            IRapid7AddingToTemporaryStorageService addingToTemporaryStorageService) : base(wrappedHttpService)
        {
            Logger = logger;
            PrincipalService = principalService;
            this.addingToTemporaryStorageService = addingToTemporaryStorageService;
        }

        /// <summary>
        /// The token is forwarded, so cancelling it cancels the wrapped POST.
        /// </summary>
        public Task<RestResult<T>> PostAsync<T>(string baseUrl, string url, object data, Headers[] headers = null, ContentType type = ContentType.ApplicationJson,
            HttpStatusCode successCode = HttpStatusCode.OK, bool returnResponseText = false, CancellationToken token = default) where T : class
            => WrappedHttpService.PostAsync<T>(baseUrl, url, data, headers, type, successCode, returnResponseText, token);

        /// <summary>
        /// This overload takes no token, so a PUT through it cannot be cancelled by the caller.
        /// </summary>
        public Task<RestResult<T>> PutAsync<T>(string baseUrl, string url, object data, Headers[] headers = null, ContentType type = ContentType.ApplicationJson,
            HttpStatusCode successCode = HttpStatusCode.OK, bool returnResponseText = false) where T : class
            => WrappedHttpService.PutAsync<T>(baseUrl, url, data, headers, type, successCode, returnResponseText);

        /// <summary>
        /// Returns only the status code; there are no success-code or response-text options to
        /// forward.
        /// </summary>
        public Task<RestResult<HttpStatusCode>> PutAsync(string baseUrl, string url, object data, Headers[] headers = null, ContentType type = ContentType.ApplicationJson)
            => WrappedHttpService.PutAsync(baseUrl, url, data, headers, type);

        public Task LogApiCall(string url, object request, object response) => Task.CompletedTask;

        public Task LogError(string url, object payload, Exception ex) => Task.CompletedTask;

        public Task LogMetrics(List<string> payloads) => Task.CompletedTask;

        /// <summary>
        /// extraFields is never invoked, so no extra fields are gathered.
        /// </summary>
        public Task LogExceptionWithDefaultIdentifier(object exception, string message, string source, string stackTrace, Action<Dictionary<string, string>> extraFields)
            => Task.CompletedTask;
    }
}
