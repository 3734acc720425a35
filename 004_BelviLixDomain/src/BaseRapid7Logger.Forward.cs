using System.Net;
using System.Threading;
using System.Threading.Tasks;
using BelviLix.Common;
using BelviLix.Mobile.Data.Http;

namespace BelviLix.Domain
{
    /// <summary>
    /// The forwarding half of BaseRapid7Logger: the IHttpService calls go to the wrapped service;
    /// a POST goes through the subclass's PostAsync (with no request timeout of its own).
    /// </summary>
    public abstract partial class BaseRapid7Logger
    {
        public Task<RestResult<T>> PostAsync<T>(string baseUrl, string url, object data, Headers[] headers = null, ContentType type = ContentType.ApplicationJson,
            HttpStatusCode successCode = HttpStatusCode.OK, bool returnResponseText = false, CancellationToken token = default) where T : class
            => PostAsync<T>(baseUrl, url, data, headers, type, successCode, returnResponseText, null, token);

        public Task<RestResult<T>> PutAsync<T>(string baseUrl, string url, object data, Headers[] headers = null, ContentType type = ContentType.ApplicationJson,
            HttpStatusCode successCode = HttpStatusCode.OK, bool returnResponseText = false) where T : class
            => WrappedHttpService.PutAsync<T>(baseUrl, url, data, headers, type, successCode, returnResponseText);

        public Task<RestResult<HttpStatusCode>> PutAsync(string baseUrl, string url, object data, Headers[] headers = null, ContentType type = ContentType.ApplicationJson)
            => WrappedHttpService.PutAsync(baseUrl, url, data, headers, type);
    }
}
