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

    public static DeepLinkFastParseResult CreateOnSuccess() => new DeepLinkFastParseResult { ValidateResult = ValidateResultType.Success };

    public static DeepLinkFastParseResult CreateOnFail() => new DeepLinkFastParseResult { ValidateResult = ValidateResultType.DeepLinkCountError };
}
