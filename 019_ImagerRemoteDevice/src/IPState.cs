using System.Net;
using System.Runtime.InteropServices;
namespace ImagerRemoteDevice
{
    public enum IPState
    {
        IP_SUCCESS = 0,
        IP_NO_RESPONSE,
        IP_ADDRESS_CANCELED,
        IP_ERROR
    }

    /// <summary>
    /// Raised once per pinged address; returning false stops the sweep.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public delegate bool OnPingEventHandler(object sender, IPState ipstate, IPAddress address, string hostname, long RoundtripTime, PingStatusData pingStatusData);
}
