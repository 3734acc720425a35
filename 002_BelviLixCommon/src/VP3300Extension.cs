using Xamarin.Forms;

namespace BelviLix.Common
{
    /// <summary>
    /// What the reader's popups read unqualified (using static): the texts they show (RES) and the
    /// platform they run on (OSUtils).
    /// </summary>
    public static class VP3300Extension
    {
        public static class RES
        {
            public const string Message = "Message";
            public const string Connected_to = "Connected to";
            public const string Connecting_to = "Connecting to";
            public const string Phone_Status_BluetoothOff2 = "Bluetooth is off. Turn it on to connect the card reader.";
            public const string ID_is_invalid = "The card reader's ID is invalid.";
            public const string Phone_Status_Searching3 = "Searching for card readers...";
            public const string Phone_Status_Idle = "Not connected";
            public const string Searching3 = "Searching...";
            public const string Moving_to_Connecting_View = "Connecting...";
            public const string BluetoothDevices = "Bluetooth devices";
        }

        public static class OSUtils
        {
            public static bool IsPlatformAndroid() => Device.RuntimePlatform == Device.Android;
            public static bool IsPlatformUWP() => Device.RuntimePlatform == Device.UWP;
        }
    }
}
