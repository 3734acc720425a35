using System;

namespace BelviLix
{
    /// <summary>
    /// Status texts a payment-engine terminal sends while it connects and processes.
    /// </summary>
    public static class ResponseKeys
    {
        public const string DEVICE_UNAVAIDABLE_BUSY = "Device is busy";
        public const string DEVICE_UNAVAIDABLE_WRONG_MODE = "Device is in the wrong mode";
        public const string TERMINAL_OFFLINE = "Terminal offline";
        public const string PROBLEM_WITH_CONNECTION_TO_MERCHANT = "Problem with connection to merchant";
        public const string TERMINAL_WRONG_MODE = "Terminal is in the wrong mode";
        public const string TERMINAL_ABORTED = "Transaction aborted";
        public const string CONNECTION_Key_SUCCESSFUL = "Connection key successful";
    }

    /// <summary>
    /// The payment engine's device and transaction status, for the screens that follow a terminal
    /// (request id, text, display color).
    /// </summary>
    public static class Settings
    {
        public static event Action<Guid, string, System.Drawing.Color> DeviceStatusResponse;
        public static event Action<Guid, string, System.Drawing.Color> TransactionStatusResponse;

        public static void RaiseDeviceStatus(Guid requestId, string message, System.Drawing.Color color) =>
            DeviceStatusResponse?.Invoke(requestId, message, color);

        public static void RaiseTransactionStatus(Guid requestId, string message, System.Drawing.Color color) =>
            TransactionStatusResponse?.Invoke(requestId, message, color);
    }
}

namespace BelviLix.Domain.Resources
{
    /// <summary>
    /// Field check messages.
    /// </summary>
    public static partial class AppResources
    {
        public const string Cannot_be_empty = "Cannot be empty";
        public const string Has_to_be_an_integer = "Has to be an integer";
        public const string Cannot_be_smaller_than_10000 = "Cannot be smaller than 10000";
    }
}
