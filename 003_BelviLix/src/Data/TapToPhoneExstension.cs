/*
 * Builds a deep-link base URL and a response redirect URL from an application name, using static
 * fields that are evaluated once.
 */
namespace BelviLix.Data
{
    public static class TapToPhoneExstension
    {
        public static string TapToPhoneApplicationName = "exampleappvendor/io.exampleapp.app";
        public static string TapToPhoneDeepLinkBaseUrl = $"https://{TapToPhoneApplicationName}";
        public const string TapToPhoneResponsePath = "/TapToPhoneResponse";
        public static string TapToPhoneResponseRedirectUrl = $"{TapToPhoneDeepLinkBaseUrl}{TapToPhoneResponsePath}";
    }
}
