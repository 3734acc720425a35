using System.Text.Json.Serialization;

namespace BelviLix.Common
{
    /// <summary>
    /// For apple pay token mobile retrieval
    /// </summary>
    public class TTPIOSGetTokenDto : INeedSourceGeneratorWithSTJ
    {
        /// <summary>
        /// Always serialized under the name "token", whatever naming policy the options use.
        /// </summary>
        private string _token;
        /// <summary>
        /// Token for payment request.
        /// </summary>

        [JsonPropertyName("token")]
        public string Token { get => _token; init => _token = value; }
    }
}
