namespace BelviLix
{
    /// <summary>
    /// The reader pairing's preferences: the message shown when Bluetooth access is refused, and
    /// the key the paired reader is kept under.
    /// </summary>
    public static class AavPreferencesService
    {
        public const string PublicKey = "aav-paired-reader";

        public const string DefaultBluetoothPermissionErrorMessage = "Bluetooth access is not allowed. Allow it in Settings to connect the card reader.";
    }
}
