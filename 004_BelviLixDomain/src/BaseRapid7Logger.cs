/*
 * An abstract base for HTTP services that wrap another IHttpService. It stores the inner service
 * from the constructor for subclasses to call, and leaves PostAsync abstract so each subclass
 * decides how a POST is handled around that inner service.
 */
using BelviLix.Common;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

using BelviLix.Mobile.Data.Http;

namespace BelviLix.Domain
{
    public abstract partial class BaseRapid7Logger : IHttpService
    {
        /// <summary>
        /// The inner service, set once in the constructor; subclasses use it to send the real
        /// request.
        /// </summary>
        protected readonly IHttpService WrappedHttpService;

        public abstract Task<RestResult<T>> PostAsync<T>(
            string baseUrl,
            string relativeUrl,
            object data,
            Headers[] headers = null,
            ContentType type = ContentType.ApplicationJson,
            HttpStatusCode successCode = HttpStatusCode.OK,
            bool returnResponseText = false,
            int? requestTimeoutSeconds = null,
            CancellationToken token = default)
            where T : class;

        protected BaseRapid7Logger(IHttpService wrappedHttpService)
        {
            this.WrappedHttpService = wrappedHttpService;
        }
    }
}
