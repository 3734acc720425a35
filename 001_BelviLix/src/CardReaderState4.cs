namespace BelviLix
{
    /// <summary>
    /// Member names split pairing steps done by the app from search and connect steps done by the
    /// SDK.
    /// </summary>
    public enum CardReaderState4
    {
        App_Pairing,
        App_Pairing_Failure,
        SDK_SearchingFor,
        SDK_Connecting,
        SDK_Connected,
        // The states the reader's popup and its view models show (AbstractCardReadingViewModel4,
        // the fast link's DeepLinkFastCardReadingViewModel4).
        Disconected,
        Scanning,
        Searching,
        LookingForDevices,
        DeviceFound,
        Connecting,
        Reconnecting,
        Connected,
        ConnectedView,
        True_Disconnected,
        True_Paired_Ready_To_Read_Card,
    }
}
