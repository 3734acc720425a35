/*
 * Wraps one BluetoothSettingsDevice as a bindable list row. It shows the device's name and default
 * flag, and it turns three UI commands into calls of the disconnect, delete and select delegates
 * supplied by the owner. Each delegate is passed the wrapped device.
 */
using BelviLix.Common;
using Xamarin.Forms;

namespace BelviLix
{
    public class BindableConnectedBluetoothDevice : BaseViewModel
    {
        /// <summary>
        /// The wrapped device, which all three handlers pass to their delegate.
        /// </summary>
        BluetoothSettingsDevice Device;
        DisconnectDeviceDelegate<BluetoothSettingsDevice> disconnectDeviceDelegate;
        DeleteDeviceDelegate<BluetoothSettingsDevice> deleteDeviceDelegate;
        SelectDeviceDelegate<BluetoothSettingsDevice> selectDeviceDelegate;

        public BindableConnectedBluetoothDevice(BluetoothSettingsDevice device, DisconnectDeviceDelegate<BluetoothSettingsDevice> disconnectDeviceDelegate, DeleteDeviceDelegate<BluetoothSettingsDevice> deleteDeviceDelegate, SelectDeviceDelegate<BluetoothSettingsDevice> selectDeviceDelegate) : base()
        {
            this.Device = device;
            this.disconnectDeviceDelegate = disconnectDeviceDelegate;
            this.deleteDeviceDelegate = deleteDeviceDelegate;
            this.selectDeviceDelegate = selectDeviceDelegate;

            DisconnectDeviceCommand = new Command(HandleDisconnectDevice);
            DeleteDeviceCommand = new Command(HandleDeleteDevice);
            SelectDeviceCommand = new Command(HandleSelectDevice);
        }

        /// <summary>
        /// Both getters are null-safe. With no device, DisplayName is null and IsSelected falls
        /// back to false.
        /// </summary>
        public string DisplayName => Device?.Name;

        public bool IsSelected => Device?.IsDefault ?? false;

        public Command DisconnectDeviceCommand { get; }

        public Command DeleteDeviceCommand { get; }

        public Command SelectDeviceCommand { get; }

        /// <summary>
        /// A null delegate makes the command do nothing, and the delegate's result is dropped
        /// rather than awaited.
        /// </summary>
        void HandleDisconnectDevice() => disconnectDeviceDelegate?.Invoke(Device);

        void HandleDeleteDevice() => deleteDeviceDelegate?.Invoke(Device);

        void HandleSelectDevice() => selectDeviceDelegate?.Invoke(Device);
    }
}
