namespace BelviLix.Common;

/// <summary>
/// The query key and value of the control link that asks the app to come to the foreground
/// (008's DeepLinkFastParser.ParseApp: belvilix://control?newTransEvent=AppsNeedForeground).
/// </summary>
public static class DeeplinkKeys
{
    public const string newTransEvent = nameof(newTransEvent);
    public const string AppsNeedForegroundEvent = "AppsNeedForeground";
}
