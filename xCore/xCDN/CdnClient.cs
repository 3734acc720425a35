// The other halves of CdnClient, MockCdnClient and CdnOptions: the ICdnClient downloads, which no file defines.
using System;
using System.Net.Http;
using System.Text;
using xCore.xGateway;

namespace xCore.xCDN
{
    public partial class CdnClient
    {
        /// <summary>GETs the asset at path on the host, with the options' user agent, cache control and timeout (seconds, 0 = the client's own).</summary>
        public byte[] DownloadBytes(string path)
        {
            var url = new Uri(new Uri(HostUrl.Of(Host)), path.TrimStart('/'));
            using (var client = new HttpClient())
            using (var request = new HttpRequestMessage(HttpMethod.Get, Options.Target(url)))
            {
                Options.Apply(client, request, url);
                using (var response = client.SendAsync(request).Result)
                {
                    response.EnsureSuccessStatusCode();
                    return response.Content.ReadAsByteArrayAsync().Result;
                }
            }
        }

        public string DownloadString(string path) => Encoding.UTF8.GetString(DownloadBytes(path));
    }

    public partial class MockCdnClient
    {
        /// <summary>The bytes the mock function gives for path.</summary>
        public byte[] DownloadBytes(string path) => _GetMockDataFunction(path);

        /// <summary>The mock bytes read in the set encoding (UTF-8 when none is set).</summary>
        public string DownloadString(string path) => (_Encoding ?? Encoding.UTF8).GetString(DownloadBytes(path));
    }

    public partial class CdnOptions
    {
        /// <summary>The address asked: with UseAlternateIP the alternate IP in place of the host name.</summary>
        internal Uri Target(Uri url) => _UseAlternateIP && !string.IsNullOrEmpty(_AlternateIP) ? new UriBuilder(url) { Host = _AlternateIP }.Uri : url;

        internal void Apply(HttpClient client, HttpRequestMessage request, Uri url)
        {
            if (_Timeout > 0) client.Timeout = TimeSpan.FromSeconds(_Timeout);
            if (!string.IsNullOrEmpty(_UserAgent)) request.Headers.UserAgent.ParseAdd(_UserAgent);
            if (!string.IsNullOrEmpty(_CacheControl)) request.Headers.TryAddWithoutValidation("Cache-Control", _CacheControl);
            if (_UseAlternateIP && !string.IsNullOrEmpty(_AlternateIP)) request.Headers.Host = url.Host;
        }
    }
}
