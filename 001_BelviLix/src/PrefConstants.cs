namespace BelviLix
{
    /// <summary>
    /// Keys of the app's preferences.
    /// </summary>
    public static class PrefConstants
    {
        public const string OldStartUpDevice = "OldStartUpDevice";
    }
}
