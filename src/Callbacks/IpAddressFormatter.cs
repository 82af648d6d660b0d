using System.Net;

namespace Callbacks
{
    /// <summary>
    /// Turns an address into text behind NetUtils, showing an IPv4-mapped IPv6 address as IPv4.
    /// </summary>
    public static class IpAddressFormatter
    {
        #region Methods

        public static string FormatAddress(IPAddress ip)
        {
            if (ip.IsIPv4MappedToIPv6)
            {
                ip = ip.MapToIPv4();
            }

            return ip.ToString();
        }

        /// <summary>
        /// "hostName (address)", or the address alone where hostName is null, empty, or only the
        /// address's own text, as a failed lookup returns it.
        /// </summary>
        public static string FormatAddress(IPAddress ip, string hostName)
        {
            string address = FormatAddress(ip);

            if (string.IsNullOrEmpty(hostName) || hostName == address || hostName == ip.ToString())
            {
                return address;
            }

            return hostName + " (" + address + ")";
        }

        #endregion
    }
}
