/*
 * Another IHttpService wrapper: its overridden POST forwards to WrappedHttpService, and its
 * logging calls finish at once without sending or storing anything.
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
    /// The calls of Rapid7LoggerService: requests pass through to the wrapped HTTP service. Rapid7
    /// (an outside logging service) is off in this build, so the Log* calls send nothing.
    /// </summary>
    public partial class Rapid7LoggerService
    {
        /// <summary>
        /// Takes the same services as Rapid7HttpService but in another order, with the logger last.
        /// </summary>
        public Rapid7LoggerService(IHttpService wrappedHttpService, IPrincipalService principalService,
            IRapid7AddingToTemporaryStorageService addingToTemporaryStorageService, ILogger logger) : base(wrappedHttpService)
        {
            this.PrincipalService = principalService;
            this.addingToTemporaryStorageService = addingToTemporaryStorageService;
            this.logger = logger;
        }

        /// <summary>
        /// Because this is an override, calls made through the base type also land here and reach
        /// the wrapped service with the caller's token.
        /// </summary>
        public override Task<RestResult<T>> PostAsync<T>(string baseUrl, string relativeUrl, object data, Headers[] headers = null,
            ContentType type = ContentType.ApplicationJson, HttpStatusCode successCode = HttpStatusCode.OK, bool returnResponseText = false,
            int? requestTimeoutSeconds = null, CancellationToken token = default)
            => WrappedHttpService.PostAsync<T>(baseUrl, relativeUrl, data, headers, type, successCode, returnResponseText, token);

        /// <summary>
        /// url, request and response are not read; the returned task is already complete.
        /// </summary>
        public Task LogApiCall(string url, object request, object response) => Task.CompletedTask;

        public Task LogError(string url, object payload, Exception ex) => Task.CompletedTask;

        /// <summary>
        /// The payload list is neither read nor changed.
        /// </summary>
        public Task LogMetrics(List<string> payloads) => Task.CompletedTask;

        /// <summary>
        /// extraFields is not invoked, so no extra fields are built.
        /// </summary>
        public Task LogExceptionWithDefaultIdentifier(object exception, string message, string source, string stackTrace, Action<Dictionary<string, string>> extraFields)
            => Task.CompletedTask;
    }
}
