// Starts the CT pyrometer stand-in on a pseudo-terminal for a program to open by hand.
using System;

namespace PyrometerStandIn
{
    public static class Program
    {
        /// <summary>
        /// PyrometerStandIn.exe [link [model]]: link is a /dev/ttyUSBnn name (so that
        /// SerialPort.GetPortNames lists it; needs root), model CTxM or CTRatio. Runs until Enter.
        /// </summary>
        public static int Main(string[] args)
        {
            string link = args.Length > 0 ? args[0] : null;
            using (var device = new CTPyrometer(DeviceModel.Get(args.Length > 1 ? args[1] : null), link))
            {
                Console.WriteLine(device.Model.GetType().Name + " stand-in on " + device.PortName + ", Enter ends it");
                Console.ReadLine();
                Console.WriteLine(device.Requests + " requests answered");
            }
            return 0;
        }
    }
}
