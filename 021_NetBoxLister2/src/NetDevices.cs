/*
 * Scans the address ranges of the selected, operational network interfaces on a background thread
 * through an ImagerRemoteDevice.Device, collecting each responding address with its host name.
 * scanForNetDevices resets the result lists, raises the running flag and starts
 * _scanForNetDevices, which first sums a progress total and then calls GetIPs for each interface
 * with OnOnPing attached. OnOnPing appends results under a mutex that getMutex also hands out to
 * readers of the lists. stopScanNetDevices lowers the flag and waits for the thread to end.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Net;

using ImagerRemoteDevice;
using System.Threading;

using System.Windows.Forms;

namespace NetBoxLister2
{
    class NetDevices
    {
        // scan thread status (for stopping in the main thread)
        public bool scanThreadIsRunning;

        // all the collected information on network-interfaces
        public NetworkInterfaces networkInterfaces;

        // all the collected information about the discovered devices
        public ImagerRemoteDevice.Device imagerRemoteDevice;

        // thread to find the available devices
        public List<IPAddress> discoveredAddresses;
        public List<string> discoveredHostNames;

        ParameterizedThreadStart scanDevThreadDelegate;
        Thread scanDevThread;

        Mutex mutex;
        int progress = 0, maxprogress = 0;

        public NetDevices() //constructor
        {
            // Guards discoveredAddresses and discoveredHostNames, which the ping handler fills
            // while other threads may read them.
            mutex = new Mutex();
            imagerRemoteDevice = new ImagerRemoteDevice.Device();
        }

        // call scan for netdevices in a thread
        public void scanForNetDevices(NetworkInterfaces netInterface)
        {
            networkInterfaces = netInterface;

            scanDevThreadDelegate = new ParameterizedThreadStart(_scanForNetDevices);
            scanDevThread = new Thread(scanDevThreadDelegate);
            discoveredAddresses = new List<IPAddress>();
            discoveredHostNames = new List<string>();
            // Set before Start so that both loops in the scan thread see the scan as running.
            scanThreadIsRunning = true;
            scanDevThread.Start(this);
        }

        // stop capturing discovered hosts
        public void stopScanNetDevices()
        {
            scanThreadIsRunning = false;
            if (scanDevThread != null)
            {
                // Blocks the caller until the scan thread returns; the flag is only checked
                // between interfaces, so any GetIPs call already running finishes first.
                scanDevThread.Join();
            }
        }

        // return progress value of network scan
        public int getActProgress()
        {
            // Returns 0 while either value is unset, which also avoids dividing by zero; for
            // example, progress 127 of 254 gives 50.
            if (progress != 0 && maxprogress != 0)
            {
                return (int)(((double)progress / (double)maxprogress) * 100);
            }
            return 0;
        }

        // set values
        public void setActProgress(int val, int maxval)
        {
            progress = val; maxprogress = maxval;
        }

        // return mutex object
        public Mutex getMutex()
        {
            return mutex;
        }

        // scan for available network devices
        void _scanForNetDevices(object obj)
        {
            NetDevices device = (NetDevices)obj;
            device.progress = 0; device.maxprogress = 0;

            byte[] iPAddrRangeMin = new byte[4];
            byte[] iPAddrRangeMax;
            List<bool> cgiRangeScan = new List<bool>();

            int i, ii;
            for (ii = 0; device.scanThreadIsRunning && ii < device.networkInterfaces.nrInterfaces(); ii++)
            {
                // One entry per visited interface keeps the list indexable by interface index in
                // the second loop.
                cgiRangeScan.Add(false);
                if (device.networkInterfaces.isUsed(ii) && device.networkInterfaces.getInterface(ii).OperationalStatus == OperationalStatus.Up)
                {
                    iPAddrRangeMin = device.networkInterfaces.adressRangeMin[ii].GetAddressBytes();
                    iPAddrRangeMax = device.networkInterfaces.adressRangeMax[ii].GetAddressBytes();
                    // Marks the range as reversed when any octet of the minimum exceeds the same
                    // octet of the maximum; GetIPs then gets the two addresses swapped.
                    for (i = 0; i < 4; i++)
                    {
                        // if maxAddr > minAddr - ok it is min-max
                        if (iPAddrRangeMin[i] > iPAddrRangeMax[i])
                        {
                            cgiRangeScan[ii] = true;
                            break;
                        }
                    }
                    device.maxprogress += (iPAddrRangeMax[3] - iPAddrRangeMin[3] + 1) * (iPAddrRangeMax[2] - iPAddrRangeMin[2] + 1);
                }
            }

            // collect the addresses
            for (i = 0; device.scanThreadIsRunning && i < device.networkInterfaces.nrInterfaces(); i++)
            {
                if (device.networkInterfaces.isUsed(i) && device.networkInterfaces.getInterface(i).OperationalStatus == OperationalStatus.Up)
                {
                    imagerRemoteDevice.OnPing += new ImagerRemoteDevice.OnPingEventHandler(OnOnPing);

                    if (!cgiRangeScan[i])
                    {
                        // ping a single network-interface to find all available devices
                        imagerRemoteDevice.GetIPs(device.networkInterfaces.adressRangeMin[i], device.networkInterfaces.adressRangeMax[i]);
                    }
                    else
                    {
                        // ping a single network-interface to find all available devices
                        imagerRemoteDevice.GetIPs(device.networkInterfaces.adressRangeMax[i], device.networkInterfaces.adressRangeMin[i]);
                    }
                }
            }

            return;
        }

        // event handler for ping findings
        [return: MarshalAs(UnmanagedType.U1)]
        bool OnOnPing(object sender, IPState ipstate, IPAddress address, string hostname, long RoundtripTime, PingStatusData pingStatusData)
        {
            // Once the scan is stopped, the handler detaches itself; a new delegate for the same
            // target and method compares equal, so -= removes a matching subscription.
            if (!scanThreadIsRunning)
            {
                imagerRemoteDevice.OnPing -= new ImagerRemoteDevice.OnPingEventHandler(OnOnPing);
            }

            // Only states whose integer value lies outside 1 to 3 are recorded.
            if ((int)ipstate <= 0 || (int)ipstate > 3)
            {
                if (mutex.WaitOne())
                {
                    // The duplicate check keeps each address once, and the host name is added
                    // alongside it so both lists stay index-aligned; a null name becomes "" for
                    // the same reason.
                    if (!discoveredAddresses.Contains(address))
                    {
                        discoveredAddresses.Add(address);
                        discoveredHostNames.Add(hostname != null ? hostname : "");
                    }
                    mutex.ReleaseMutex();
                }
            }
            return true;
        }
    }
}
