using System.Net;
using System.Net.Sockets;

namespace BelviLix
{
    /// <summary>
    /// Which addresses an IP check accepts.
    /// </summary>
    public enum PossibleIPValidation
    {
        Ipv4_Or_Ipv6_mapedTo_Ipv4
    }

    public static class IPAddressValidation
    {
        /// <summary>
        /// True when the text is a whole IPv4 address (four dotted numbers) or an IPv6 address
        /// mapped to an IPv4 one; empty or partly typed text is not.
        /// </summary>
        public static bool IsIPAddress(this string text, PossibleIPValidation validation)
        {
            if (string.IsNullOrWhiteSpace(text) || !IPAddress.TryParse(text, out var address))
                return false;
            return address.AddressFamily == AddressFamily.InterNetwork ? text.Split('.').Length == 4 : address.IsIPv4MappedToIPv6;
        }
    }
}
