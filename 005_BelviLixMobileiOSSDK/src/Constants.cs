/*
 * Holds the resource folder name and the two Info.plist keys for version strings.
 */
namespace BelviLix.Mobile.iOS.SDK
{
    public static class Constants
    {
        public const string ResourceFolderName = "Resources";
        public const string CFBundleShortVersionString = "CFBundleShortVersionString";
        public const string CFBundleVersion = "CFBundleVersion";
    }
}
