using Xamarin.Forms;

namespace BelviLix.Pages.Settings.PeripheralSetup.DeviceSetup
{
    /// <summary>
    /// The device setup screen's shared view, whose buttons row the brand and model picker hides
    /// while it is shown.
    /// </summary>
    public class DeviceSetupPageView
    {
        public static DeviceSetupPageView shared { get; } = new DeviceSetupPageView();

        public View Buttons { get; } = new StackLayout();
    }
}
