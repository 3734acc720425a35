using BelviLix.Common;

namespace BelviLix
{
    public class BluetoothSettingsDevice : IBluetoothScannedDevice
    {
        /// <summary>
        /// Prepended to the serial number to form the reader's Name, so "1234" becomes
        /// "IDTECH-VP3300-1234".
        /// </summary>
        const string Prefix = "IDTECH-VP3300-";

        string displayName;
        string name;
        string identifier;
        bool isSelected;

        public BluetoothSettingsDevice() { }

        /// <summary>
        /// DisplayName is not copied and stays null until SetNameWithSerialNumber is called.
        /// </summary>
        public BluetoothSettingsDevice(IBluetoothScannedDevice device)
        {
            name = device.Name;
            identifier = device.Identifier;
            isSelected = device.IsSelected;
        }

        public string DisplayName { 
            get { return displayName; }
            set { displayName = value; } 
        }
        public string Name { 
            get { return name; }
            set { name = value; }
        }
        public string Identifier { 
            get { return identifier; }
            set { identifier = value; }
        }
        public bool IsSelected { 
            get { return isSelected; }
            set { isSelected = value; }
        }

        /// <summary>
        /// A stored terminal is told apart by its identifier.
        /// </summary>
        public string Id => identifier;
        /// <summary>
        /// Whether the terminal is in use, and whether it is the default one of the settings screen.
        /// </summary>
        public bool IsEnabled { get; set; }
        public bool IsDefault { get; set; }

        /// <summary>
        /// Overwrites both names: DisplayName gets the bare serial number, Name gets it with the
        /// prefix.
        /// </summary>
        internal void SetNameWithSerialNumber(int serialNumber)
        {
            displayName = serialNumber.ToString();
            name = Prefix + displayName;
        }
    }
}
