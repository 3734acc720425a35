using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using BelviLix.Common;

namespace BelviLix.Mobile.Data.Http
{
    /// <summary>
    /// IPlainTextHttpService on HttpService: the gateway's one-line answer is kept as text for a
    /// string T, or parsed by OneLineHttpResponseParser into any other T.
    /// </summary>
    public class PlainTextHttpService : IPlainTextHttpService
    {
        private readonly HttpService http;

        public PlainTextHttpService(IInternetConnectivityService connectivity = null)
        {
            http = new HttpService(connectivity);
        }

        public Task<RestResult<T>> PostAsync<T>(string url, string path, object data, Headers[] headers = null,
            ContentType contentType = ContentType.FormUrlEncoded, CancellationToken cancellationToken = default) where T : class
        {
            return http.SendAsync<T>(HttpMethod.Post, url, path, data, headers, contentType, HttpStatusCode.OK, true, cancellationToken,
                typeof(T) == typeof(string) ? null : text => OneLineHttpResponseParser.Parse<T>(text));
        }
    }
}
