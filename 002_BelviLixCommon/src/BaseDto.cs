/*
 * Binds the xResult, xError and xRefNum JSON fields onto the base response's overridable
 * properties.
 */
using System.Text.Json.Serialization;

namespace BelviLix.Common;

public class BaseDto : BaseResponse
{
    [JsonPropertyName("xResult")]
    public override string Result { set; private get; }

    /// <summary>
    /// No attribute here: this property and xErrorCode bind under their own names.
    /// </summary>
    public string xStatus { set; private get; }

    [JsonPropertyName("xError")]
    public override string Error { set; private get; }

    public string xErrorCode { set; private get; }

    [JsonPropertyName("xRefNum")]
    public override string RefNum { set; private get; }
}
