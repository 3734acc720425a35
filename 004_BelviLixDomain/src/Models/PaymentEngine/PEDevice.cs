using System;
using System.Net;
using BelviLix.Mobile.Data.Models;
using Xamarin.Essentials;

namespace BelviLix.Domain.Models.PaymentEngine
{
    /// <summary>
    /// A card terminal reached over the network, with its brand, model, suffix and address.
    /// </summary>
    public class PEDevice
    {
        /// <summary>
        /// The parameter named IPAddress shadows the property, so the assignment below needs
        /// "this." to reach the property.
        /// </summary>
        public PEDevice(DeviceBrand brand, DeviceModel model, DeviceSuffix suffix, IPAddress IPAddress, string port, bool isSelected, string name)
        {
            Brand = brand;
            Model = model;
            Suffix = suffix;
            this.IPAddress = IPAddress;
            Port = port;
            IsSelected = isSelected;
            Name = name;
        }

        public DeviceBrand Brand { get; set; }
        public DeviceModel Model { get; set; }
        public DeviceSuffix Suffix { get; set; }
        public IPAddress IPAddress { get; set; }
        /// <summary>
        /// The port is kept as text, as given, not as a number.
        /// </summary>
        public string Port { get; set; }
        public bool IsSelected { get; set; }
        /// <summary>
        /// These two have no setter and the constructor does not assign them, so they stay null.
        /// </summary>
        public string DeviceBrandAndModel { get; }
        public string DeviceFullName { get; }
        public string Name { get; set; }

        public PEDevice()
        {
        }

        /// <summary>
        /// A network terminal as the add-device screen enters it: its address, port and name.
        /// </summary>
        public PEDevice(IPAddress ipAddress, int port, string name)
        {
            IPAddress = ipAddress;
            ServerIP = ipAddress?.ToString();
            Port = port.ToString();
            Name = name;
        }

        public Guid Id { get; set; } = Guid.NewGuid();
        public EnumConnectionType ConnectionType { get; set; }
        public string ServerIP { get; set; }
        /// <summary>
        /// The key the terminal is paired with; whether it is paired in live (ECR) mode.
        /// </summary>
        public string DeviceKey { get; set; }
        public bool IsEcrLive { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime ModifiedDate { get; set; }
        /// <summary>
        /// The device as it was before its last CopyFrom.
        /// </summary>
        public PEDevice OldDevice { get; set; }

        /// <summary>
        /// Gives the device a new pairing key.
        /// </summary>
        public PEDevice RefreshKey()
        {
            DeviceKey = Guid.NewGuid().ToString("N");
            return this;
        }

        /// <summary>
        /// Keeps the device's pairing key in the secure storage, under its id.
        /// </summary>
        public void Save()
        {
            _ = SecureStorage.SetAsync($"pedevicekey_{Id}", DeviceKey ?? string.Empty);
        }

        public void CopyFrom(bool deviceFromRestAPI, PEDevice device)
        {
            var copy = (PEDevice)device.MemberwiseClone();
            OldDevice = (PEDevice)MemberwiseClone();
            Brand = copy.Brand;
            Model = copy.Model;
            Suffix = copy.Suffix;
            IPAddress = copy.IPAddress;
            Port = copy.Port;
            IsSelected = copy.IsSelected;
            Name = copy.Name;
            Id = copy.Id;
            ConnectionType = copy.ConnectionType;
            ServerIP = copy.ServerIP;
            DeviceKey = copy.DeviceKey;
            IsEcrLive = copy.IsEcrLive;
        }
    }
}
