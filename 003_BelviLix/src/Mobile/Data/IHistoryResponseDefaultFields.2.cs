/*
 * Requires Void and Voidable string properties, bound by JsonProperty to the xVoid and xVoidable
 * API keys.
 */
using BelviLix.Data;
using Newtonsoft.Json;
namespace BelviLix.Mobile.Data
{
    public interface IHistoryResponseDefaultFields
    {
        [JsonProperty(KeysApi.xVoid)]
        string Void { get; set; }
        [JsonProperty(KeysApi.xVoidable)]
        string Voidable { get; set; }
    }
}
