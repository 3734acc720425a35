namespace BelviLix
{
    /// <summary>
    /// The reader pairing's preferences: the message shown when Bluetooth access is refused.
    /// </summary>
    public static class AavPreferencesService
    {
        public const string DefaultBluetoothPermissionErrorMessage = "Bluetooth access is not allowed. Allow it in Settings to connect the card reader.";
    }
}
