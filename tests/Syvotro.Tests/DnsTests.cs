/*
 * Checks Syvotro.Net.Dns reverse lookups of the loopback address. The name is localhost and a
 * lookup is cached. A zero-minute entry is already expired, and with the cache off nothing is
 * kept. BeginLookup calls back on another thread with the address, the name and the state.
 */
using System;
using System.Net;
using System.Threading;
using Xunit;

namespace Syvotro.Tests
{
    /// <summary>
    /// The cache is process-wide, so all its tests stand in this one class, each starting from an
    /// empty cache and putting Cache and DefaultTTL back after.
    /// </summary>
    public class DnsTests : IDisposable
    {
        private readonly bool cache;
        private readonly int defaultTTL;

        public DnsTests()
        {
            this.cache = Syvotro.Net.Dns.Cache;
            this.defaultTTL = Syvotro.Net.Dns.DefaultTTL;
            // Off, then on again: turning the cache off drops its entries, and leaving it on lets
            // the tests below store new ones.
            Syvotro.Net.Dns.Cache = false;
            Syvotro.Net.Dns.Cache = true;
        }

        public void Dispose()
        {
            Syvotro.Net.Dns.Cache = this.cache;
            Syvotro.Net.Dns.DefaultTTL = this.defaultTTL;
        }

        [Fact]
        public void LookupGivesTheHostNameAndCachesIt()
        {
            Assert.False(Syvotro.Net.Dns.HasEntry(IPAddress.Loopback));
            Assert.Equal("localhost", Syvotro.Net.Dns.Lookup(IPAddress.Loopback));
            Assert.True(Syvotro.Net.Dns.HasEntry(IPAddress.Loopback));
        }

        [Fact]
        public void EntryKeptForZeroMinutesHasExpired()
        {
            // With 0 minutes the entry expires the moment it is stored, and HasEntry counts only
            // entries whose expiry is still ahead.
            Assert.Equal("localhost", Syvotro.Net.Dns.Lookup(IPAddress.Loopback, 0));
            Assert.False(Syvotro.Net.Dns.HasEntry(IPAddress.Loopback));
        }

        [Fact]
        public void NothingIsCachedWhileCacheIsOff()
        {
            Syvotro.Net.Dns.Cache = false;

            Assert.Equal("localhost", Syvotro.Net.Dns.Lookup(IPAddress.Loopback));
            Assert.False(Syvotro.Net.Dns.HasEntry(IPAddress.Loopback));
        }

        [Fact]
        public void BeginLookupCallsBackWithAddressHostNameAndState()
        {
            object state = new object();
            object[] result = null;

            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                Syvotro.Net.Dns.BeginLookup(IPAddress.Loopback, (address, hostName, given) =>
                {
                    result = new object[] { address, hostName, given };
                    done.Set();
                }, state);

                // The callback runs on another thread. Waiting on the event, for up to 10 seconds,
                // makes sure result has been set before it is checked.
                Assert.True(done.Wait(TimeSpan.FromSeconds(10)));
            }

            Assert.Equal(new object[] { IPAddress.Loopback, "localhost", state }, result);
        }
    }
}
