/*
 * Tells shared code that iOS does not resize page content when the keyboard opens.
 */
using BelviLix.Common;

namespace BelviLix.Mobile.iOS.SDK
{
    public class PlatformKeyboardConfiguration : IPlatformKeyboardConfiguration
    {
        public PlatformKeyboardConfiguration() { }

        public bool IsContentResizedAfterKeyboardOpen => false;
    }
}
