/*
 * Describes a payment device by brand, model and suffix, optionally with network address, port,
 * selection flag and name. Only the combined brand-and-model text and the full name can be read
 * back; the other values are write-only.
 */
using System.Net;

namespace BelviLix.Common
{
    public class PEDevice
    {

        #region Fields

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private DeviceBrand _brand;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private DeviceModel _model;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private DeviceSuffix _suffix;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private IPAddress? _IPAddress;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _port;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _isSelected;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _name;

        #endregion

        #region Constructors
        /// <summary>
        /// This constructor leaves the IP address, port and name null and IsSelected false.
        /// </summary>
        public PEDevice(DeviceBrand brand, DeviceModel model, DeviceSuffix suffix)
        {
            Brand = brand;
            Model = model;
            Suffix = suffix;
        }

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

        #endregion

        #region Properties

        public DeviceBrand Brand
        {
            set
            {
                _brand = value;
            }
        }

        public DeviceModel Model
        {
            set
            {
                _model = value;
            }
        }

        public DeviceSuffix Suffix
        {
            set
            {
                _suffix = value;
            }
        }

        /// <summary>
        /// The property type is non-nullable but the backing field allows null, which is its value
        /// after the three-argument constructor.
        /// </summary>
        public IPAddress IPAddress
        {
            set
            {
                _IPAddress = value;
            }
        }

        public string Port
        {
            set
            {
                _port = value;
            }
        }

        public bool IsSelected
        {
            set
            {
                _isSelected = value;
            }
        }

        /// <summary>
        /// The text comes from the brand's conversion method, given the model.
        /// </summary>
        public string DeviceBrandAndModel => _brand.DeviceBrandAndModelToString(_model);

        /// <summary>
        /// Joins the brand-and-model text and the suffix text with a single space between them.
        /// </summary>
        public string DeviceFullName => $"{DeviceBrandAndModel} {_suffix.DeviceSuffixToString()}";

        public string Name
        {
            set => _name = value;
        }
        #endregion
    }
}
