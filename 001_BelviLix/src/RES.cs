/*
 * Fixed English texts for the reader popup's messages and states; as constants, their values are
 * compiled into each place that uses them.
 */
namespace BelviLix
{
    /// <summary>
    /// The reader popup's texts (AbstractCardReadingViewModel4).
    /// </summary>
    public static class RES
    {
        public const string Message = "Message";
        public const string Connected_to = "Connected to";
        public const string Connecting_to = "Connecting to";
        public const string ID_is_invalid = "The card reader's ID is invalid";
        public const string BluetoothDevices = "Bluetooth devices";
        public const string Searching3 = "Searching...";
        public const string Moving_to_Connecting_View = "Connecting...";
        public const string Phone_Status_BluetoothOff2 = "Bluetooth is off. Turn it on to connect the card reader";
        public const string Phone_Status_Searching3 = "Searching for card readers...";
        public const string Phone_Status_Idle = "Idle";
    }
}
