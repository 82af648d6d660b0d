/*
 * Declares the callback that receives a looked-up IP address, its host name, and the caller's
 * state object.
 */
namespace Callbacks
{
    public delegate void AddressLookupCallback(System.Net.IPAddress address, string hostName, object state);
}
