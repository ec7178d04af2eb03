// Starts the Ethernet thermal imager stand-in (Camera.cs) on the addresses and ports of EthernetImager.exe.config.
using System;
using System.Threading;

namespace EthernetImager
{
    static class Program
    {
        static void Main()
        {
            Settings s = Settings.Load();
            new Camera(s).Start();
            Console.WriteLine("Ethernet imager stand-in: frames to udp {0}:{1}, commands on tcp {0}:{2}", s.Address, s.UdpPort, s.TcpPort);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
