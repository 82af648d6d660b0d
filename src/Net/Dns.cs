/*
 * A static front over Callbacks.ReverseDnsCache that turns IP addresses into host names. Lookups
 * can block or be queued with a callback. Two properties set whether results are cached and how
 * long they last by default.
 */
using System.Linq;
using System.Net;

namespace Syvotro.Net
{
    /// <summary>
    /// A class which wraps .Net DNS functionality up when reverse DNS lookups can
    /// take a couple of seconds especially in loop statements
    /// </summary>
    public static class Dns
    {
        #region Methods

        public static bool HasEntry(System.Net.IPAddress address)
        {
            return Callbacks.ReverseDnsCache.IsCached(address);
        }

        /// <summary>
        /// Uses the cache's default lifetime. The overload below instead passes its own minutes to
        /// ResolveAndCache.
        /// </summary>
        public static string Lookup(System.Net.IPAddress address)
        {
            return Callbacks.ReverseDnsCache.Resolve(address);
        }

        public static string Lookup(System.Net.IPAddress address, int minutes)
        {
            return Callbacks.ReverseDnsCache.ResolveAndCache(address, minutes);
        }

        /// <summary>
        /// Forwards with a null state object.
        /// </summary>
        public static void BeginLookup(System.Net.IPAddress address, Callbacks.AddressLookupCallback callback)
        {
            BeginLookup(address, callback, null);
        }

        public static void BeginLookup(System.Net.IPAddress address, Callbacks.AddressLookupCallback callback, object state)
        {
            Callbacks.ReverseDnsCache.QueueLookup(address, callback, state);
        }

        #endregion

        #region Properties

        /// <summary>
        /// The setting is held by ReverseDnsCache, not by this class.
        /// </summary>
        public static bool Cache
        {
            get { return Callbacks.ReverseDnsCache.Enabled(); }
            set { Callbacks.ReverseDnsCache.Enabled(value); }
        }

        /// <summary>
        /// Read and written through ReverseDnsCache.ExpiryMinutes. This is the lifetime used when
        /// Lookup is called without minutes.
        /// </summary>
        public static int DefaultTTL
        {
            get { return Callbacks.ReverseDnsCache.ExpiryMinutes(); }
            set { Callbacks.ReverseDnsCache.ExpiryMinutes(value); }
        }

        #endregion
    }
}
