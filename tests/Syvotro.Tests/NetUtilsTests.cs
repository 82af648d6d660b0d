/*
 * Checks NetUtils.AddressToString. A host name shows as "name (address)", and an IPv4-mapped IPv6
 * address shows as IPv4. An empty name, or one equal to the address, gives the address alone.
 */
using System.Net;
using Syvotro.Net;
using Xunit;

namespace Syvotro.Tests
{
    public class NetUtilsTests
    {
        [Fact]
        public void AddressWithHostNameShowsBoth()
        {
            Assert.Equal("localhost (127.0.0.1)", NetUtils.AddressToString(IPAddress.Loopback, "localhost"));
        }

        [Fact]
        public void IPv4MappedAddressShowsAsIPv4()
        {
            IPAddress mapped = IPAddress.Parse("::ffff:127.0.0.1");

            Assert.Equal("127.0.0.1", NetUtils.AddressToString(mapped));
            Assert.Equal("localhost (127.0.0.1)", NetUtils.AddressToString(mapped, "localhost"));
        }

        [Fact]
        public void EmptyHostNameOrTheAddressItselfGivesTheAddressAlone()
        {
            Assert.Equal("127.0.0.1", NetUtils.AddressToString(IPAddress.Loopback, ""));
            Assert.Equal("127.0.0.1", NetUtils.AddressToString(IPAddress.Loopback, "127.0.0.1"));
            // The name equals the mapped address's IPv6 text, not its IPv4 form, and is still
            // dropped.
            Assert.Equal("127.0.0.1", NetUtils.AddressToString(IPAddress.Parse("::ffff:127.0.0.1"), "::ffff:127.0.0.1"));
        }
    }
}
