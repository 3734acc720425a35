/*
 * Posts an object as JSON inside a multipart form and returns the response body as text. The
 * object is serialized with default-valued members and type names left out, sent as one part named
 * "data", and the request carries the bearer token held by xExternalWeb and is sent through
 * xExternalWeb.RestClient.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace xCore
{
    public sealed class MultipartForm
    {
        public static async System.Threading.Tasks.Task<System.String> MultipartFormPost(string url, object objData)
        {
            var multiContent = new MultipartFormDataContent();

            //
            // ADD "key=value" ITEMS
            //
            var jsonSerializerSettings = new JsonSerializerSettings() { MissingMemberHandling = MissingMemberHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore, ObjectCreationHandling = ObjectCreationHandling.Replace, TypeNameHandling = TypeNameHandling.None };
            var updateSerialized = JsonConvert.SerializeObject(objData, jsonSerializerSettings);
            multiContent.Add(new System.Net.Http.StringContent(updateSerialized), "data");

            var request = new HttpRequestMessage(HttpMethod.Post, url);

            request.Content = multiContent;
            request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", xExternalWeb.Token);
            var response = await xExternalWeb.RestClient(request).ConfigureAwait(false);
            // A non-success status throws HttpRequestException here, so a body is returned only
            // for success responses.
            response.EnsureSuccessStatusCode();

            return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
        }
    }
}
