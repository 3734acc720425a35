using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace BelviLix
{
    /// <summary>
    /// The allowed-IP list of a key: IPv4 addresses typed with commas, spaces or new lines between
    /// them, stored comma-separated.
    /// </summary>
    public static class IPExtension
    {
        private static readonly char[] Separators = { ',', ';', ' ', '\n', '\r', '\t' };

        /// <summary>
        /// An empty list is valid; otherwise every entry must be an IPv4 address.
        /// </summary>
        public static bool TryConvertIPsToList(string ips, out List<string> list)
        {
            list = (ips ?? string.Empty).Split(Separators, StringSplitOptions.RemoveEmptyEntries).ToList();
            return list.All(ip => ip.Count(c => c == '.') == 3
                && IPAddress.TryParse(ip, out var address)
                && address.AddressFamily == AddressFamily.InterNetwork);
        }

        /// <summary>
        /// The address without a ":port" typed after it.
        /// </summary>
        public static IPAddress RemovePort(string address)
        {
            var text = (address ?? string.Empty).Trim();
            var colon = text.LastIndexOf(':');
            return IPAddress.Parse(colon >= 0 && text.IndexOf(':') == colon ? text.Substring(0, colon) : text);
        }

        public static string GetIPListString(string ips, out int count)
        {
            TryConvertIPsToList(ips, out var list);
            count = list.Count;
            return string.Join(",", list);
        }
    }
}
