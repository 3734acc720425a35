/*
 * Declares the CDN client types. CdnClient keeps the host and the options it is given.
 * MockCdnClient holds a function that maps a string to bytes and an Encoding, both write-only.
 * CdnOptions holds write-only settings for user agent, timeout, cache control and an alternate IP
 * with a switch to use it.
 */
using System;
using System.Text;

namespace xCore.xCDN
{
    public partial class CdnClient : ICdnClient
    {
        private readonly xCore.xGateway.eHost Host;
        private readonly CdnOptions Options;

        /// <summary>
        /// Stores both arguments as given, without checks or copies.
        /// </summary>
        public CdnClient(xCore.xGateway.eHost host, CdnOptions options)
        {
            Host = host;
            Options = options;
        }
    }
    public partial class MockCdnClient : ICdnClient
    {
        /// <summary>
        /// Write-only; stays null until assigned.
        /// </summary>
        public Func<string, byte[]> GetMockDataFunction { set => _GetMockDataFunction = value; }
        private Func<string, byte[]> _GetMockDataFunction = null;
        public Encoding Encoding { set => _Encoding = value; }
        private Encoding _Encoding;
        public MockCdnClient() { }
    }
    public partial class CdnOptions
    {
        public string UserAgent { set => _UserAgent = value; }
        private string _UserAgent;
        /// <summary>
        /// Write-only; an unset timeout stays 0.
        /// </summary>
        public int Timeout { set => _Timeout = value; }
        private int _Timeout;
        public string CacheControl { set => _CacheControl = value; }
        private string _CacheControl;
        public string AlternateIP { set => _AlternateIP = value; }
        private string _AlternateIP;
        public bool UseAlternateIP { set => _UseAlternateIP = value; }
        private bool _UseAlternateIP;
    }
}
