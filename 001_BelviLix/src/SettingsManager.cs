namespace BelviLix.Helpers
{
    /// <summary>
    /// The device info kept in the app's preferences.
    /// </summary>
    public class SettingsManager
    {
        public static SettingsManager Instance { get; } = new SettingsManager();

        public DeviceInfoModel CurrentDeviceInfo => new DeviceInfoModel
        {
            StartUpDevice = Xamarin.Essentials.Preferences.Get(PrefConstants.OldStartUpDevice, null)
        };
    }
}
