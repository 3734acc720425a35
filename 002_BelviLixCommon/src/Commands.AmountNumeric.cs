using System;

namespace BelviLix.Common
{
    /// <summary>
    /// The amount a command carries, as the VP3300 screens hear it change (one of their amount
    /// sources).
    /// </summary>
    public sealed partial class Commands
    {
        public static event Action<object, double> AmountNumericChanged;
    }

    /// <summary>
    /// The reader's messages as the VP3300 screens show them.
    /// </summary>
    public static class VP3300ManagerMessageText
    {
        public static string VP3300ManagerMessage_To_String(this string message)
        {
            switch (message)
            {
                case VP3300ManagerMessage.TransactionCancelled: return "Transaction cancelled";
                case VP3300ManagerMessage.PermissionsForeverDenied: return "Bluetooth permissions are denied";
                case VP3300ManagerMessage.SearchBluetoothTapTimeout: return "No card reader found";
                case VP3300ManagerMessage.MustNearDevice: return "Move the phone near the card reader";
                case VP3300ManagerMessage.SwipeCard: return "Swipe, insert or tap the card";
                case VP3300ManagerMessage.TimeOut: return "Timed out";
                case VP3300ManagerMessage.Done: return "Done";
                default: return message;
            }
        }
    }
}
