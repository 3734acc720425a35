namespace BelviLix
{
    /// <summary>
    /// Steps of adding a device; a failed initialization is kept as its own state.
    /// </summary>
    public enum NewDeviceFlowState
    {
        EditingDeviceFields = 0,
        DeviceInitializating = 1,
        DeviceInitializationFailed = 2,
        // the add-device screen's steps and outcomes
        Ready,
        Initializing,
        SavingDevice,
        DeviceOffline,
        KrocsOffline,
        IncorrectPairCode,
        // the device lookup and connection steps the flow-state converter shows
        LookupDevice,
        LookupSuccessful,
        LookupFailed,
        ConnectingToDevice,
        ConnectingSuccess,
        ConnectingFailed_ERROR,
        ConnectingFailed_Timeout,
        ConnectingFailed_Other,
        ConnectingFailed_Queue
    }
}
