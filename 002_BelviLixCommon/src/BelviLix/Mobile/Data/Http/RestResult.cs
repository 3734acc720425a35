/*
 * Carries the outcome of a REST call: a success flag, an optional HTTP status code, or the
 * exception that caused the failure. The generic subclass adds a typed payload read through Data.
 * Only derived types can create instances, because both constructors are protected.
 */
using System;
using System.Net;

using BelviLix.Common.Http;

namespace BelviLix.Mobile.Data.Http
{
    public class RestResult
    {
        private System.Exception _exception;
        private readonly bool _isSuccessful;
        private readonly System.Nullable<System.Net.HttpStatusCode> _statusCode;

        protected RestResult(bool isSuccessful, Nullable<HttpStatusCode> statusCode)
        {
            _isSuccessful = isSuccessful;
            _statusCode = statusCode;
        }

        /// <summary>
        /// The exception path never sets the status code, so StatusCode stays null.
        /// </summary>
        protected RestResult(Exception ex)
        {
            _exception = ex;
            _isSuccessful = false;
        }

        public Exception Exception
        {
            set
            {
                // Only null is accepted, so a stored exception can be cleared but never replaced.
                if (value != null)
                    throw new InvalidOperationException("Cannot set to non-null; only to null allowed");

                _exception = value;
            }
        }

        public bool IsSuccessful
        {
            get => _isSuccessful;
        }

        public Nullable<HttpStatusCode> StatusCode
        {
            get => _statusCode;
        }
    }

    public partial class RestResult<T> : RestResult, IRefNumResponse
    {
        private readonly T _data;

        public T Data
        {
            get => _data;
        }
    }
}
