using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Callbacks
{
    /// <summary>
    /// Reverse DNS lookups behind Syvotro.Net.Dns, with a process-wide cache of host names that
    /// expire. The cache is guarded by a lock, since lookups also run on the thread pool.
    /// </summary>
    public static class ReverseDnsCache
    {
        #region Members

        private static readonly object locker = new object();
        private static readonly Dictionary<IPAddress, (string HostName, DateTime Expires)> entries = new Dictionary<IPAddress, (string HostName, DateTime Expires)>();
        private static bool enabled = true;
        private static int expiryMinutes = 60;

        #endregion

        #region Methods

        /// <summary>
        /// True while the cache is on and holds an entry for the address that has not expired.
        /// </summary>
        public static bool IsCached(IPAddress address)
        {
            return CachedName(address) != null;
        }

        public static string Resolve(IPAddress address)
        {
            return ResolveAndCache(address, ExpiryMinutes());
        }

        /// <summary>
        /// Returns a cached name that has not expired, else looks the address up and, while the
        /// cache is on, keeps the result for minutes. A failed lookup gives the address's text.
        /// </summary>
        public static string ResolveAndCache(IPAddress address, int minutes)
        {
            string hostName = CachedName(address);

            if (hostName != null)
            {
                return hostName;
            }

            try
            {
                hostName = System.Net.Dns.GetHostEntry(address).HostName;
            }
            catch (SocketException)
            {
                hostName = address.ToString();
            }

            lock (locker)
            {
                if (enabled)
                {
                    entries[address] = (hostName, DateTime.UtcNow.AddMinutes(minutes));
                }
            }

            return hostName;
        }

        /// <summary>
        /// Runs Resolve on the thread pool and hands its result to callback; returns at once.
        /// </summary>
        public static void QueueLookup(IPAddress address, AddressLookupCallback callback, object state)
        {
            ThreadPool.QueueUserWorkItem(unused => callback(address, Resolve(address), state));
        }

        public static bool Enabled()
        {
            return enabled;
        }

        /// <summary>
        /// Turning the cache off also empties it.
        /// </summary>
        public static void Enabled(bool value)
        {
            lock (locker)
            {
                enabled = value;

                if (!value)
                {
                    entries.Clear();
                }
            }
        }

        public static int ExpiryMinutes()
        {
            return expiryMinutes;
        }

        public static void ExpiryMinutes(int minutes)
        {
            expiryMinutes = minutes;
        }

        private static string CachedName(IPAddress address)
        {
            lock (locker)
            {
                (string HostName, DateTime Expires) entry;

                if (enabled && entries.TryGetValue(address, out entry) && entry.Expires > DateTime.UtcNow)
                {
                    return entry.HostName;
                }

                return null;
            }
        }

        #endregion
    }
}
