/*
 * Pairs one address with its Ping sender and a used flag.
 */
using System.Net;
using System.Net.NetworkInformation;
namespace ImagerRemoteDevice
{
    internal class PingObject
    {
        public bool used;

        public IPAddress Address;

        public System.Net.NetworkInformation.Ping pingSender;
    }
}
