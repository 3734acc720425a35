/*
 * Declares the HTTP client contract for sending a body object by POST or PUT to a base URL and
 * path, with optional headers, and getting back a RestResult. The generic calls type the result by
 * T, which must be a reference type. The plain PutAsync reports only the status code. ContentType
 * selects whether the body is encoded as JSON or as form URL-encoded data.
 */
using BelviLix.Common;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace BelviLix.Mobile.Data.Http
{
    public interface IHttpService
    {
        /// <summary>
        /// successCode is the status the caller expects on success, OK by default. Of these calls,
        /// only PostAsync takes a CancellationToken.
        /// </summary>
        Task<RestResult<T>> PostAsync<T>(
            string baseUrl,
            string url,
            object data,
            Headers[] headers = null,
            ContentType type = ContentType.ApplicationJson,
            HttpStatusCode successCode = HttpStatusCode.OK,
            bool returnResponseText = false,
            CancellationToken token = default)
            where T : class;

        Task<RestResult<T>> PutAsync<T>(
            string baseUrl,
            string url,
            object data,
            Headers[] headers = null,
            ContentType type = ContentType.ApplicationJson,
            HttpStatusCode successCode = HttpStatusCode.OK,
            bool returnResponseText = false)
            where T : class;

        Task<RestResult<HttpStatusCode>> PutAsync(
            string baseUrl,
            string url,
            object data,
            Headers[] headers = null,
            ContentType type = ContentType.ApplicationJson);
    }

    public enum ContentType
    {
        ApplicationJson,
        FormUrlEncoded
    }
}
