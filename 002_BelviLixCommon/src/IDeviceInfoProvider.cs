/*
 * Reports safe-area insets, navbar and status bar heights, and version and build strings.
 */
using Xamarin.Forms;

namespace BelviLix.Common
{
    public interface IDeviceInfoProvider
    {
        Thickness SafeAreaInsets { get; }

        double NavbarHeight { get; }

        double StatusBarHeight { get; }

        string Version { get; }

        string Build { get; }
    }
}
