/*
 * Carries a fast deep-link parse outcome: parsed parameters or an error action, a message, the
 * link Uri, and whether processing UI may be shown.
 */
using System;

namespace BelviLix.Common;

public partial class DeepLinkFastParseResult
{
    public DeepLinkFastParameters? Parameters { get; }
    public DeepLinkProcessingError? ErrorAction { get; }
    public bool CanShowProcessingUI { get; }
    public string Message { get; }
    public Uri? Url { get; }

    /// <summary>
    /// Private, so instances come only from code inside this class.
    /// </summary>
    private DeepLinkFastParseResult(DeepLinkProcessingError? action, 
                                                        string message,
                                                        DeepLinkFastParameters parameters,
                                                        Uri url)
    {
    }
}
