using System;
using System.Collections.Generic;

namespace BelviLix.Common;

/// <summary>
/// The fast deep link's query as DeepLinkFastApp's parser fills it (key/value, keys without case),
/// the link parameters the kickstarter reads from it, and the success/fail result of 008's
/// control-link parser.
/// </summary>
public partial class DeepLinkFastParseResult
{
    public enum ValidateResultType
    {
        Success,
        DeepLinkCountError
    }

    public DeepLinkFastParseResult()
    {
    }

    public ValidateResultType ValidateResult { get; set; }

    public Dictionary<string, string> QueryParams { get; set; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

    /// <summary>The whole link 008's parser was given.</summary>
    public string ActionString { get; set; }

    // The link's parameters the kickstarter reads, by their query keys.
    public string layoutInfo => Query(nameof(layoutInfo));
    public string tcpEndpoint => Query(nameof(tcpEndpoint));
    public string apiKey => Query(nameof(apiKey));
    public string fastSearchKey => Query(nameof(fastSearchKey));
    public string bluetoothName => Query(nameof(bluetoothName));
    public string triggerType => Query(nameof(triggerType));
    public DeviceFinderTypes deviceType => Enum.TryParse(Query(nameof(deviceType)), true, out DeviceFinderTypes type) ? type : DeviceFinderTypes.None;

    private string Query(string key) => QueryParams.TryGetValue(key, out var value) ? value : null;

    public static DeepLinkFastParseResult CreateOnSuccess() => new DeepLinkFastParseResult { ValidateResult = ValidateResultType.Success };

    public static DeepLinkFastParseResult CreateOnFail() => new DeepLinkFastParseResult { ValidateResult = ValidateResultType.DeepLinkCountError };
}
