namespace BelviLix
{
    /// <summary>
    /// Titles and messages of the fast link's alerts and permission requests.
    /// </summary>
    public static class AppConsts
    {
        public const string DeepLinkFast_OnPairingErrorMessage_Title = "Card reader";
        public const string DeepLinkFastManual_BluetoothAccessRequest_Title = "Bluetooth access";
        public const string DeepLinkFastManual_BluetoothAccessRequest_Message = "Allow Bluetooth access to connect the card reader.";
    }
}
