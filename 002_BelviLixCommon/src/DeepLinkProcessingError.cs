namespace BelviLix.Common;

/// <summary>
/// What went wrong processing a fast deep link (DeepLinkFastParseResult.ErrorAction); nothing
/// sets one yet.
/// </summary>
public enum DeepLinkProcessingError
{
}
