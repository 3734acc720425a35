/*
 * Three ways to take a payment; TapToPhone comes first, so it is the default value.
 */
namespace BelviLix
{
    public enum TransactionMethodType
    {
        TapToPhone,
        BluetoothDevice,
        IPDevice
    }
}
