/*
 * Carries a device's brand, model, suffix, IP address, port, selection flag and display name. The
 * constructor assigns each value through its write-only setter, which stores it in a private
 * field. Nothing is checked or parsed along the way, so the port stays the string it was given,
 * empty or not.
 */
using System.Runtime.CompilerServices;

namespace BelviLix.Mobile.Data
{
    public class DeviceDto
    {
        private string brand;
        private string model;
        private string suffix;
        private string ipAddress;
        private string port;
        private bool isSelected;
        private string name;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DeviceDto(string brand, string model, string suffix, string IPAddress, string port, bool isSelected, string name)
        {
            Brand = brand;
            Model = model;
            Suffix = suffix;
            // The parameter has the same name as the property, so this. is needed to reach the
            // property.
            this.IPAddress = IPAddress;
            Port = port;
            IsSelected = isSelected;
            Name = name;
        }

        public string Brand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => brand = value;
        }

        public string Model
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => model = value;
        }

        public string Suffix
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => suffix = value;
        }

        public string IPAddress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => ipAddress = value;
        }

        public string Port
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => port = value;
        }

        public bool IsSelected
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => isSelected = value;
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => name = value;
        }
    }
}
