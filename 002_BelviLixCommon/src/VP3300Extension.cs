namespace BelviLix.Common
{
    /// <summary>
    /// The reader's messages as the swipe screens show them (AbstractVP3300ViewModel's card-reader
    /// message): a message name (VP3300ManagerMessage's constants) to the text shown.
    /// </summary>
    public static class VP3300Extension
    {
        public static string VP3300ManagerMessage_To_String(this string message)
        {
            switch (message)
            {
                case VP3300ManagerMessage.TransactionCancelled: return "Transaction cancelled";
                case VP3300ManagerMessage.PermissionsForeverDenied: return "Bluetooth permission denied. Allow it in Settings to use the card reader";
                case VP3300ManagerMessage.SearchBluetoothTapTimeout: return "No card reader found. Tap to search again";
                case VP3300ManagerMessage.MustNearDevice: return "Keep the phone near the card reader";
                case VP3300ManagerMessage.SwipeCard: return "Swipe or insert card";
                case VP3300ManagerMessage.TimeOut: return "Timed out";
                case VP3300ManagerMessage.Done: return "Done";
                default: return message;
            }
        }
    }
}
