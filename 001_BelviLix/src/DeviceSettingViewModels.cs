/*
 * Bindable wrappers for device lists. BindableConnectedDevices exposes a connected PEDevice's
 * fields and turns four commands into calls to delegates supplied by its creator, each call
 * passing the wrapped device. The generic base holds an enum value and a selection delegate, and
 * its click command hands that value to the delegate. The brand and model subclasses only fill in
 * the value, its display name and the delegate.
 */
using BelviLix.Domain.Models.PaymentEngine;
using BelviLix.Domain.Models.PaymentEngine.Devices;
using BelviLix.Mobile.Common;
using System;
using System.Runtime.CompilerServices;
using Xamarin.Forms;


namespace BelviLix
{
    public class BindableConnectedDevices : BaseViewModel
    {
        private PEDevice _device;
        public PEDevice Device
        {
            get => _device;
            // The setter is private, so the wrapped device is fixed by the constructor for the
            // life of this wrapper.
            private set
            {
                _device = value;
            }
        }

        private DisconnectDeviceDelegate<PEDevice> disconnectDeviceDelegate;
        private EditDeviceDelegate<PEDevice> editDeviceDelegate;
        private DeleteDeviceDelegate<PEDevice> deleteDeviceDelegate;
        private SelectDeviceDelegate<PEDevice> selectDeviceDelegate;

        public BindableConnectedDevices(PEDevice device, DisconnectDeviceDelegate<PEDevice> disconnectDeviceDelegate, EditDeviceDelegate<PEDevice> editDeviceDelegate, DeleteDeviceDelegate<PEDevice> deleteDeviceDelegate, SelectDeviceDelegate<PEDevice> selectDeviceDelegate)
        {
            this.Device = device;
            this.disconnectDeviceDelegate = disconnectDeviceDelegate;
            this.editDeviceDelegate = editDeviceDelegate;
            this.deleteDeviceDelegate = deleteDeviceDelegate;
            this.selectDeviceDelegate = selectDeviceDelegate;
            // Each command only forwards to its delegate, so what disconnect, edit, delete or
            // select actually do is decided by whoever built this wrapper.
            this._disconnectDeviceCommand = new Command(() => HandleDisconnectDevice());
            this._editDeviceCommand = new Command(() => HandleEditDevice());
            this._deleteDeviceCommand = new Command(() => HandleDeleteDevice());
            this._selectDeviceCommand = new Command(() => HandleSelectDevice());
        }

        public string DisplayName => _device.Name;
        /// <summary>
        /// IsSelected and IsDefault both read the same device flag.
        /// </summary>
        public bool IsSelected => _device.IsSelected;

        /// <summary>
        /// The terminal's name and address, and whether it is the default one.
        /// </summary>
        public string Name => _device.Name;
        /// <summary>
        /// Returns null when the device has no address, instead of throwing.
        /// </summary>
        public string DeviceIPAddress => _device.IPAddress?.ToString();
        public bool IsDefault
        {
            get => _device.IsSelected;
            // Writes straight to the device and raises no property change from this wrapper.
            set => _device.IsSelected = value;
        }

        private readonly Command _disconnectDeviceCommand;
        private readonly Command _editDeviceCommand;
        private readonly Command _deleteDeviceCommand;
        private readonly Command _selectDeviceCommand;

        public Command DisconnectDeviceCommand => _disconnectDeviceCommand;
        public Command EditDeviceCommand => _editDeviceCommand;
        public Command DeleteDeviceCommand => _deleteDeviceCommand;
        public Command SelectDeviceCommand => _selectDeviceCommand;

        void HandleDisconnectDevice() => disconnectDeviceDelegate(_device);
        void HandleEditDevice() => editDeviceDelegate(_device);
        void HandleDeleteDevice() => deleteDeviceDelegate(_device);
        void HandleSelectDevice() => selectDeviceDelegate(_device);
    }

    public abstract class BaseDeviceBrandAndModelBindibleItem<T> : BaseViewModel where T : Enum
    {
        /// <summary>
        /// Set by the subclass constructors; the click command reads it when clicked, not when it
        /// is created.
        /// </summary>
        protected T ItemEnum;

        private string _name;
        public string Name
        {
            get => _name;
            set
            {
                _name = value;
                // Raised so that a bound label updates when the name is changed after
                // construction.
                OnPropertyChanged();
            }
        }

        private readonly Command _itemClickCommand;
        public Command ItemClickCommand => _itemClickCommand;
        protected SelectDelegate<T> selectDelegate;

        public BaseDeviceBrandAndModelBindibleItem()
        {
            // The command is built before the subclass constructor sets ItemEnum and
            // selectDelegate, which works because the lambda reads them only at click time.
            _itemClickCommand = new Command(() => HandleItemClick());
        }

        private void HandleItemClick() => selectDelegate(ItemEnum);
    }

    public class BindableDeviceBrand : BaseDeviceBrandAndModelBindibleItem<DeviceBrand>
    {
        public BindableDeviceBrand(DeviceBrand deviceBrand, SelectDelegate<DeviceBrand> selectDeviceBrand)
        {
            this.ItemEnum = deviceBrand;
            // Enum ToString gives the member name, or the number as text for a value with no named
            // member.
            this.Name = deviceBrand.ToString();
            this.selectDelegate = selectDeviceBrand;
        }
    }

    public class BindableDeviceModel : BaseDeviceBrandAndModelBindibleItem<DeviceModel>
    {
        public BindableDeviceModel(DeviceModel deviceModel, SelectDelegate<DeviceModel> selectDevieModelDelegate)
        {
            this.ItemEnum = deviceModel;
            this.Name = deviceModel.ToString();
            this.selectDelegate = selectDevieModelDelegate;
        }
    }
}
