using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Net;

using ImagerRemoteDevice;
using System.Xml.Serialization;

namespace NetBoxLister2
{
    // this class provides all kind of information on the available network-interfaces and will help to find possible solutions
    partial class NetworkInterfaces
    {
        // store all the available network-interfaces which are "Up"
        private List<NetworkInterface> networkInterfaces;

        // signal the interfaces which are useful for the scanning (to surpress loopback and vm interface)
        private List<bool> useInterface;

        // prepared address ranges for communication
        public List<IPAddress> adressRangeMin;
        /// <summary>
        /// Entries are indexed like the interface list, so index i of both ranges belongs to
        /// interface i.
        /// </summary>
        public List<IPAddress> adressRangeMax;

        public NetworkInterfaces() // constructor
        {
            loadInterfaces();
        }

        // update the list of interfaces
        public void Refresh()
        {
            loadInterfaces();
        }

        // get the required interface
        public NetworkInterface getInterface(int index)
        {
            return networkInterfaces[index];
        }

        // is this a interface qualified for scanning
        public bool isUsed(int index)
        {
            return useInterface[index];
        }

        // set the interface qualified for scanning
        public void setUsed(int index, bool val)
        {
            useInterface[index] = val;
        }

        // return the number of interfaces
        public int nrInterfaces()
        {
            // Before any interfaces have been loaded the list can be null, and this then reports
            // zero interfaces.
            try
            {
                return networkInterfaces.Count;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        // remove all interfaces
        public void Clear()
        {
            // Each list may still be null if it was never filled, so every one is checked before
            // clearing.
            if (networkInterfaces != null)
            {
                networkInterfaces.Clear();
            }
            if (useInterface != null)
            {
                useInterface.Clear();
            }
            if (adressRangeMin != null)
            {
                adressRangeMin.Clear();
            }
            if (adressRangeMax != null)
            {
                adressRangeMax.Clear();
            }
        }
    }
}
