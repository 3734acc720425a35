using System;
using System.Net;


namespace BelviLix.Common
{
    /// <summary>
    /// Api result, contains info for result
    /// </summary>
    public class RestResult
    {
        private Exception _exception;
        /// <summary>
        /// Exception thrown during the api call
        /// </summary>
        public Exception Exception { get => _exception; set => _exception = value; }
        readonly bool _isSuccessful;
        /// <summary>
        /// What was the Http Response Code
        /// </summary>
        readonly HttpStatusCode? _statusCode;
        /// <summary>
        /// Boolean to check if call was successful
        /// </summary>
        public bool IsSuccessful => _isSuccessful;
        /// <summary>
        /// Http Response Code
        /// </summary>
        public HttpStatusCode? StatusCode => _statusCode;

        /// <summary>
        /// Result creation for a successful call 
        /// </summary>

        protected RestResult(bool isSuccessful, HttpStatusCode? statusCode)
        {
            // IsSuccessful comes from the caller, so a result with a status code may still be
            // unsuccessful. Exception stays null unless it is set later.
            _isSuccessful = isSuccessful;
            _statusCode = statusCode;
        }
        /// <summary>
        /// Result creation for a failed api call
        /// </summary>
        protected RestResult(Exception ex)
        {
            // A result built from an exception never has a status code, so StatusCode is null and
            // IsSuccessful is false.
            _isSuccessful = false;
            _exception = ex;
        }
    }

}
