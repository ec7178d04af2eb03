// Stand-in for a network imager (a thermal camera reached over TCP): starts NetworkImagerServer
// on the address and ports of the settings in NetworkImager.exe.config.
using System;
using System.Configuration;
using System.Net;
using System.Threading;

namespace NetworkImager
{
    static class Program
    {
        static void Main(string[] args)
        {
            NetworkImagerServer server = new NetworkImagerServer(
                IPAddress.Parse(ConfigurationManager.AppSettings["Address"] ?? "127.0.0.1"),
                int.Parse(ConfigurationManager.AppSettings["ControlPort"] ?? "27015"),
                int.Parse(ConfigurationManager.AppSettings["FramePort"] ?? "27016"),
                (ConfigurationManager.AppSettings["Califiles"] ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            server.Start();
            Console.WriteLine("Network imager stand-in: control {0}:{1}, frames {0}:{2}", server.Address, server.ControlPort, server.FramePort);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
