using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// Android platform services for the navigation bar: its height, and the status bar colour.
    /// The Android project registers the implementation in DependencyService.
    /// </summary>
    public interface ILifecycleAbstract
    {
        int GetNavigationBarHeightForDir();
        void OverrideStatusBarColor(Color color);
    }
}
