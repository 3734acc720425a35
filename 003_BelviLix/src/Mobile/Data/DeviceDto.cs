/*
 * Plain holder for a device's brand, model, suffix, network address, port, selection state and
 * name. The constructor copies all seven values, and every property stays publicly settable
 * afterwards. Port is kept as a string, so it is never checked as a number.
 */
namespace BelviLix.Mobile.Data
{
    public class DeviceDto
    {
        public DeviceDto(string brand, string model, string suffix, string IPAddress, 
            string port, bool isSelected, string name)
        {
            Brand = brand;
            Model = model;
            Suffix = suffix;
            // The parameter shares the property's name, so "this." is needed to assign the
            // property rather than the parameter itself.
            this.IPAddress = IPAddress;
            Port = port;
            IsSelected = isSelected;
            Name = name;
        }

        public string Brand { get; set; }
        public string Model { get; set; }
        public string Suffix { get; set; }
        public string IPAddress { get; set; }
        public string Port { get; set; }
        public bool IsSelected { get; set; }
        public string Name { get; set; }
    }

}
