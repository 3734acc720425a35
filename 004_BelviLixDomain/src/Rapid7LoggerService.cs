/*
 * Logs HTTP traffic on top of a wrapped HTTP service and masks sensitive values in request
 * payloads. The list of sensitive field names is fetched once from the principal service and
 * cached. Masking then replaces the value of every matching key that holds non-blank text.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using BelviLix.Common;

using BelviLix.Domain.Services;

using BelviLix.Mobile.Data.Http;

using Newtonsoft.Json;

using HttpMethod = System.Net.Http.HttpMethod;

namespace BelviLix.Domain
{
    public partial class Rapid7LoggerService : BaseRapid7Logger, IHttpLoggerService
    {
        private readonly IPrincipalService PrincipalService;
        private readonly IRapid7AddingToTemporaryStorageService addingToTemporaryStorageService;
        private readonly ILogger logger;
        private const int LogsBatchSize = 10;

        private List<string> _sensitiveFields;
        private const string UnknownUrlValue = "[Unknown request URL]";

        /// <summary>
        /// The list is loaded lazily by blocking on the async call. A null result is not cached, so
        /// the fetch runs again on the next access.
        /// </summary>
        private List<string> SensitiveFields
        {
            get
            {
                if (this._sensitiveFields == null)
                {
                    // Asynchronous property is Ok
                    this._sensitiveFields = this.PrincipalService.GetSensitiveFieldsList().ConfigureAwait(false).GetAwaiter().GetResult();
                }

                return this._sensitiveFields;
            }
        }

        private void RemoveSensitiveInformation(
            ref Dictionary<string, string> requestPayload)
        {
            // Returns without changes when there is no payload or no sensitive fields are
            // configured.
            if (requestPayload == null || this.SensitiveFields is not { Count: > 0 })
            {
                return;
            }

            // A lambda cannot capture a ref parameter, so the same dictionary is copied into a
            // local; the changes still affect the caller's dictionary.
            var payload = requestPayload;

            this.SensitiveFields.ForEach(key =>
            {
                // Empty or whitespace values stay as they are, so only real data is masked. Keys
                // are matched with the dictionary's own comparer.
                if (payload.ContainsKey(key) && !string.IsNullOrWhiteSpace(payload[key]))
                {
                    payload[key] = "[***]";
                }
            });
        }
    }
}
