/*
 * Names three transaction methods, whose members take the default values 0, 1 and 2.
 */
namespace BelviLix
{
    using Common;
    public enum TransactionMethodType
    {
        TapToPhone,
        BluetoothDevice,
        IPDevice,
    }
}
