/*
 * Callback types passed between view models: the device ones take the device to act on, and the
 * rest take one item or nothing.
 */
using System.Threading.Tasks;
using BelviLix.Common;
using BelviLix.Mobile.Services;
using BelviLixDevices;

namespace BelviLix
{
    #region Bluetooth

    /// <summary>
    /// The one synchronous delegate here: it returns the current scanned device directly instead of
    /// a Task.
    /// </summary>
    public delegate IBluetoothScannedDevice CurrentDeviceSupplierDelegate ();
    public delegate Task DisconnectDeviceDelegate<TDevice>(TDevice device);
    public delegate Task EditDeviceDelegate<TDevice>(TDevice device);
    public delegate Task DeleteDeviceDelegate<TDevice>(TDevice device);

    #endregion

    public delegate Task CloseDelegate<T>(T item);
    public delegate Task ClosePopupDelegate ();
    public delegate Task ContinueDelegate ();
    public delegate Task DataChangedDelegateAsync ();
}
