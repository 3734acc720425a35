// Stand-in for Plugin.Fingerprint (fingerprint and face sign-in on the device): the app names its
// namespace (CommonDynamicResources.Styles.cs has the using line) and calls none of its members, so
// the stand-in holds the plugin's entry class and nothing more.
namespace Plugin.Fingerprint
{
    public static class CrossFingerprint
    {
    }
}
