using System.Net;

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
    }
}
