namespace BelviLix
{
    /// <summary>
    /// Shell route names of the settings screens, and the back button's text.
    /// </summary>
    public static class NavigationConstants
    {
        public const string Back = "Back";
        public const string SettingsNavigation = "settings";
        public const string DeviceConfigurationSettings = "deviceconfiguration";
        public const string TapToPhoneSettingsPageRoute = "taptophone";
        public const string BluetoothDeviceSettings = "bluetoothdevice";
        public const string IpDeviceSettings = "ipdevice";
    }
}
