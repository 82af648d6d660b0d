/*
 * Turns an IPAddress, optionally with a host name, into display text through
 * Callbacks.IpAddressFormatter.
 */
using System.Net;

namespace Syvotro.Net
{
    public static class NetUtils
    {
        public static string AddressToString(IPAddress ipAddress)
        {
            return Callbacks.IpAddressFormatter.FormatAddress(ipAddress);
        }

        /// <summary>
        /// FormatAddress decides how the address and name are combined.
        /// </summary>
        public static string AddressToString(IPAddress ipAddress, string hostName)
        {
            return Callbacks.IpAddressFormatter.FormatAddress(ipAddress, hostName);
        }
    }
}
