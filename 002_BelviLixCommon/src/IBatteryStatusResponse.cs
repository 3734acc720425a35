namespace BelviLix.Common
{
    /// <summary>
    /// The reader's answer to a battery status request (the platform's, iOSBatteryStatusResponse):
    /// whether it answered, what kind of answer it is and the battery's status.
    /// </summary>
    public interface IBatteryStatusResponse
    {
        bool IsSuccess { get; }
        VP3300BatteryResponseType Type { get; }
        VP3300BatteryStatus Status { get; }
    }

    public enum VP3300BatteryResponseType
    {
    }

    public enum VP3300BatteryStatus
    {
    }
}
