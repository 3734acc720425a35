using System;
using BelviLix.Common;

namespace BelviLix.Mobile.Data.Http
{
    /// <summary>
    /// The request was not sent: the device has no internet connection.
    /// </summary>
    public class NoInternetConnectionException : Exception
    {
        public NoInternetConnectionException() : base("No internet connection")
        {
        }
    }

    public static class NoInternetConnectionExtensions
    {
        /// <summary>
        /// True when the call failed because there was no internet connection.
        /// </summary>
        public static bool IsNoInternetException(this RestResult result)
        {
            return result?.Exception is NoInternetConnectionException;
        }
    }
}
