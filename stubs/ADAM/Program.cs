// Starts the ADAM module stand-in on a pseudo-terminal for ADAMIPC (001) to open by hand.
using System;

namespace ADAMStandIn
{
    public static class Program
    {
        /// <summary>
        /// ADAMStandIn.exe [modules [link]]: modules in the chain (2), link a /dev/ttyUSBnn name
        /// (so that SerialPort.GetPortNames lists it; needs root). Runs until Enter.
        /// </summary>
        public static int Main(string[] args)
        {
            int modules = args.Length > 0 ? int.Parse(args[0]) : 2;
            using (ADAMModules adam = new ADAMModules(modules, args.Length > 1 ? args[1] : null))
            {
                Console.WriteLine(modules + " ADAM modules on " + adam.PortName + ", Enter ends it");
                Console.ReadLine();
                Console.WriteLine(adam.Requests + " commands received");
            }
            return 0;
        }
    }
}
