/*
 * Carries the details of one HTTP request: the target Uri, query string, headers, forwarded
 * address and port, method, content and accept types, path, body stream, and a map of errors keyed
 * by string. Every property has only a setter that writes its private field, so values reach the
 * object only through these setters.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace xCore
{
    public class GenericHttpRequest
    {
        private string _RequestType;
        private int _UrlPortForwarded;
        private Dictionary<string, Exception> _Errors;
        private string _UserAgent;
        private Uri _Url;
        private solvodexDictionary _Headers;
        private string _QueryString;
        private string _UserHostAddress_Forwarded;
        private bool _IsInternal;
        private string _HttpMethod;
        private string _ContentType;
        private string[] _AcceptTypes;
        private string _Path;
        private Stream _InputStream;

        public GenericHttpRequest()
        {
            // Starts Errors as an empty dictionary; the Errors setter can later replace it,
            // including with null.
            _Errors = new Dictionary<string, Exception>();

        }

        /// <summary>
        /// Chains to the parameterless constructor first so that Errors exists. new Uri throws
        /// UriFormatException for a relative or malformed string and ArgumentNullException for
        /// null. QueryString is stored as passed, separate from any query already in Url.
        /// </summary>
        public GenericHttpRequest(string Url, string QueryString)
            : this()
        {
            this.Url = new Uri(Url);
            this.QueryString = QueryString;
        }
        public Dictionary<string, Exception> Errors
        {
            set => _Errors = value;
        }

        public string UserAgent
        {
            set => _UserAgent = value;
        }

        public Uri Url
        {
            set => _Url = value;
        }

        public solvodexDictionary Headers
        {
            set => _Headers = value;
        }

        public string QueryString
        {
            set => _QueryString = value;
        }

        public string UserHostAddress_Forwarded
        {
            set => _UserHostAddress_Forwarded = value;
        }

        public bool IsInternal
        {
            set => _IsInternal = value;
        }

        public int UrlPort_Forwarded
        {
            set => _UrlPortForwarded = value;
        }

        public string HttpMethod
        {
            set => _HttpMethod = value;
        }

        public string RequestType
        {
            set => _RequestType = value;
        }

        public string ContentType
        {
            set => _ContentType = value;
        }

        public string[] AcceptTypes
        {
            set => _AcceptTypes = value;
        }

        public string Path
        {
            set => _Path = value;
        }

        public Stream InputStream
        {
            set => _InputStream = value;
        }
    }
}
