namespace BelviLix
{
    /// <summary>
    /// Steps of adding a device; a failed initialization is kept as its own state.
    /// </summary>
    public enum NewDeviceFlowState
    {
        EditingDeviceFields = 0,
        DeviceInitializating = 1,
        DeviceInitializationFailed = 2
    }
}
