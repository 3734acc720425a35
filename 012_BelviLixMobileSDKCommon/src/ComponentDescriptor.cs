namespace BelviLix.Mobile.SDK.Common
{
    /// <summary>
    /// What the SDK's default app shows: the name of its entry screen, set as it shows it.
    /// </summary>
    public static class ComponentDescriptor
    {
        public static string EntryScreenName { get; set; }
    }
}
