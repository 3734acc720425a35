/*
 * Sends requests through one shared HttpClient and turns every outcome into a RestResult, so no
 * exception escapes to callers. The public Post and Put calls all funnel into SendAsync, which
 * checks connectivity, builds the URL and body, adds the headers and sends. The reply is then
 * judged against a single expected status code and read as raw text, as a custom parse, or as
 * JSON. A missing connection, a name-resolution failure and any other exception all come back as
 * failed results instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using BelviLix.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BelviLix.Mobile.Data.Http
{
    /// <summary>
    /// IHttpService on HttpClient: JSON or form-encoded posts and puts to baseUrl + url, with the
    /// caller's headers; the answer is read as JSON into T (or kept as text for a string T).
    /// </summary>
    public class HttpService : IHttpService
    {
        /// <summary>
        /// Static, so every HttpService instance, including the one each PlainTextHttpService
        /// creates, shares one client and its connections.
        /// </summary>
        private static readonly HttpClient client = new HttpClient();
        private readonly IInternetConnectivityService connectivity;

        /// <summary>
        /// With no connectivity service, SendAsync skips the offline check and just tries the
        /// request.
        /// </summary>
        public HttpService(IInternetConnectivityService connectivity = null)
        {
            this.connectivity = connectivity;
        }

        public Task<RestResult<T>> PostAsync<T>(string baseUrl, string url, object data, Headers[] headers = null, ContentType type = ContentType.ApplicationJson,
            HttpStatusCode successCode = HttpStatusCode.OK, bool returnResponseText = false, CancellationToken token = default) where T : class
        {
            return SendAsync<T>(HttpMethod.Post, baseUrl, url, data, headers, type, successCode, returnResponseText, token);
        }

        public Task<RestResult<T>> PutAsync<T>(string baseUrl, string url, object data, Headers[] headers = null, ContentType type = ContentType.ApplicationJson,
            HttpStatusCode successCode = HttpStatusCode.OK, bool returnResponseText = false) where T : class
        {
            return SendAsync<T>(HttpMethod.Put, baseUrl, url, data, headers, type, successCode, returnResponseText, default);
        }

        /// <summary>
        /// When the result has no status code, only its exception is kept; otherwise success, code
        /// and exception are copied, and the code is also the Data.
        /// </summary>
        public async Task<RestResult<HttpStatusCode>> PutAsync(string baseUrl, string url, object data, Headers[] headers = null, ContentType type = ContentType.ApplicationJson)
        {
            var result = await SendAsync<string>(HttpMethod.Put, baseUrl, url, data, headers, type, HttpStatusCode.OK, true, default);
            if (result.StatusCode == null)
                return new RestResult<HttpStatusCode>(result.Exception);
            return new RestResult<HttpStatusCode>(result.IsSuccessful, result.StatusCode, result.StatusCode.Value) { Exception = result.Exception };
        }

        /// <summary>
        /// The parse hook, when given, replaces the string and JSON handling for a successful
        /// reply; PlainTextHttpService uses it to read the gateway's one-line answer.
        /// </summary>
        internal async Task<RestResult<T>> SendAsync<T>(HttpMethod method, string baseUrl, string url, object data, Headers[] headers, ContentType type,
            HttpStatusCode successCode, bool returnResponseText, CancellationToken token, Func<string, RestResult<T>> parse = null)
        {
            if (connectivity != null && !connectivity.HasInternetConnection)
                return RestResult<T>.Failure(new NoInternetConnectionException());

            try
            {
                using var request = new HttpRequestMessage(method, CombineUrl(baseUrl, url));
                request.Content = CreateContent(data, type);
                // A null header array adds nothing, and a header that is null or has a null Value
                // is skipped.
                foreach (var header in headers ?? Array.Empty<Headers>())
                    if (header?.Value != null)
                        request.Headers.TryAddWithoutValidation(header.Name, header.Value);

                using var response = await client.SendAsync(request, token).ConfigureAwait(false);
                var text = await response.Content.ReadAsStringAsync(token).ConfigureAwait(false);
                // Only the exact successCode counts: expecting OK, a 201 Created fails too. Data
                // is then default, and the message reads like "404 Not Found: <body>".
                if (response.StatusCode != successCode)
                    return new RestResult<T>(false, response.StatusCode, default) { Exception = new BelviLixHttpException($"{(int)response.StatusCode} {response.ReasonPhrase}: {text}") };

                if (parse != null)
                    return parse(text);
                // A string T always gets the raw text. With returnResponseText, a T that can hold
                // a string, such as object, gets it too; && binds before ||.
                if (typeof(T) == typeof(string) || returnResponseText && typeof(T).IsAssignableFrom(typeof(string)))
                    return new RestResult<T>(true, response.StatusCode, (T)(object)text);
                return new RestResult<T>(true, response.StatusCode, JsonConvert.DeserializeObject<T>(text));
            }
            catch (HttpRequestException ex) when (ex.HttpRequestError == HttpRequestError.NameResolutionError)
            {
                // A failed DNS lookup is reported the same way as the device being offline, so
                // callers can show one "no internet" message.
                return RestResult<T>.Failure(new NoInternetConnectionException());
            }
            catch (Exception ex)
            {
                // Everything else, including a cancelled token, becomes a failed result instead of
                // being thrown.
                return RestResult<T>.Failure(ex);
            }
        }

        private static string CombineUrl(string baseUrl, string url)
        {
            if (string.IsNullOrEmpty(url))
                return baseUrl;
            return baseUrl.TrimEnd('/') + "/" + url.TrimStart('/');
        }

        private static HttpContent CreateContent(object data, ContentType type)
        {
            // No data means a request with no body at all.
            if (data == null)
                return null;
            if (type == ContentType.ApplicationJson)
                return new StringContent(data as string ?? JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json");

            // Ready key/value pairs are used as they are; otherwise the object's non-null JSON
            // properties become pairs, with nested values written as their JSON text.
            IEnumerable<KeyValuePair<string, string>> pairs = data as IEnumerable<KeyValuePair<string, string>>
                ?? JObject.FromObject(data).Properties().Where(p => p.Value.Type != JTokenType.Null)
                    .Select(p => new KeyValuePair<string, string>(p.Name, p.Value.ToString()));
            // A pair whose value is null is dropped, so it never reaches the form as an empty
            // field.
            return new FormUrlEncodedContent(pairs.Where(p => p.Value != null));
        }
    }
}
