using System.Collections.Generic;
using System.Threading.Tasks;
using BelviLix.Mobile.Data.Http;

namespace BelviLix.Domain
{
    /// <summary>
    /// Sends API calls, errors and metrics over HTTP.
    /// </summary>
    public interface IHttpLoggerService : IHttpService
    {
        Task LogApiCall(string url, object request, object response);
        Task LogError(string url, object payload, System.Exception ex);

        /// <summary>A failure told by its message alone.</summary>
        Task LogError(string message) => LogError(null, message, null);
        /// <summary>
        /// Each string is one metric event already serialised.
        /// </summary>
        Task LogMetrics(List<string> payloads);
        /// <summary>
        /// Sends one buffered exception; extraFields adds the fields kept with it (device, time).
        /// </summary>
        Task LogExceptionWithDefaultIdentifier(object exception, string message, string source, string stackTrace, System.Action<Dictionary<string, string>> extraFields);
    }
}
