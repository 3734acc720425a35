namespace BelviLix.Common
{
    /// <summary>The platform's Bluetooth, as the card-reading view model sees it.</summary>
    public interface IBluetoothServices
    {
        bool BluetoothEnabled { get; }
    }
}
