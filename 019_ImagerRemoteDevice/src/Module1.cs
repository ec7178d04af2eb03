using System.Threading;
namespace ImagerRemoteDevice
{
    /// <summary>
    /// Globals shared by the connections: request counter, last requested frame and connect time
    /// for the broken-link message.
    /// </summary>
    internal static class Module1
    {
        public static int g_udp;

        public static int g_frm;

        public static long g_perf;

        public static void Sleep(int ms)
        {
            Thread.Sleep(ms);
        }
    }
}
