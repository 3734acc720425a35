using System;
using System.Net;


namespace BelviLix.Common
{
    /// <summary>
    /// Api Result with a type
    /// </summary>
    /// <typeparam name="T"> type of api response</typeparam>
    public class RestResult<T> : RestResult, IRefNumResponse
    {
        /// <summary>
        /// Api Response sent from server. deserialized with <see cref="System.Text.Json.JsonSerializer"/>
        /// </summary>
        public T Data { get; }

        /// <summary>
        /// Result creation for a completed call with its response
        /// </summary>
        public RestResult(bool isSuccessful, HttpStatusCode? statusCode, T data) : base(isSuccessful, statusCode)
        {
            Data = data;
        }
        /// <summary>
        /// Result creation for a failed api call
        /// </summary>
        public RestResult(Exception ex) : base(ex)
        {
        }

        public static RestResult<T> Success(T data, HttpStatusCode? statusCode = HttpStatusCode.OK)
        {
            return new RestResult<T>(true, statusCode, data);
        }

        public static RestResult<T> Failure(Exception ex)
        {
            return new RestResult<T>(ex);
        }
    }
}
