using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace NetBoxLister2
{
    partial class NetworkInterfaces
    {
        // collect the interfaces which are "Up" with their IPv4 address range (network + 1 .. broadcast - 1)
        private void loadInterfaces()
        {
            networkInterfaces = new List<NetworkInterface>();
            useInterface = new List<bool>();
            adressRangeMin = new List<IPAddress>();
            adressRangeMax = new List<IPAddress>();

            // the setting "ScanRange" (from-to) replaces the range of every interface
            string[] scanRange = ( ConfigurationManager.AppSettings["ScanRange"] ?? "" ).Split( '-' );
            IPAddress scanMin, scanMax;
            bool useScanRange = scanRange.Length == 2 && tryParseIPv4( scanRange[0].Trim() ) && tryParseIPv4( scanRange[1].Trim() );

            foreach( NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces() ) {
                if( ni.OperationalStatus != OperationalStatus.Up ) {
                    continue;
                }
                foreach( UnicastIPAddressInformation ua in ni.GetIPProperties().UnicastAddresses ) {
                    // Only the first IPv4 address with a mask is taken per interface, so the four
                    // lists keep the same index.
                    if( ua.Address.AddressFamily != AddressFamily.InterNetwork || ua.IPv4Mask == null ) {
                        continue;
                    }
                    uint address = toUInt( ua.Address );
                    uint mask = toUInt( ua.IPv4Mask );
                    uint min = address, max = address;
                    // a /31 or /32 has no network and broadcast address to leave out
                    if( ~mask > 1 ) {
                        min = ( address & mask ) + 1;
                        max = ( address | ~mask ) - 1;
                    }
                    if( useScanRange ) {
                        scanMin = IPAddress.Parse( scanRange[0].Trim() );
                        scanMax = IPAddress.Parse( scanRange[1].Trim() );
                    } else {
                        scanMin = toAddress( min );
                        scanMax = toAddress( max );
                    }
                    string description = ( ni.Description + " " + ni.Name ).ToLower();
                    networkInterfaces.Add( ni );
                    // Loopback, virtual and link-local (169.x) interfaces are listed but left
                    // unchecked. With ScanRange set, the link-local test looks at the configured
                    // start address.
                    useInterface.Add( ni.NetworkInterfaceType != NetworkInterfaceType.Loopback
                        && !description.Contains( "virtual" ) && !description.Contains( "vmware" )
                        && !scanMin.ToString().StartsWith( "169." ) );
                    adressRangeMin.Add( scanMin );
                    adressRangeMax.Add( scanMax );
                    break;
                }
            }
        }

        // check for a dotted IPv4 address with all four numbers (e.g. "192.168.0.1")
        public static bool tryParseIPv4(string text)
        {
            IPAddress address;
            // The part count is checked because IPAddress.TryParse also accepts short forms such
            // as "10.1".
            return text.Split( '.' ).Length == 4 && IPAddress.TryParse( text, out address ) && address.AddressFamily == AddressFamily.InterNetwork;
        }

        /// <summary>
        /// Big-endian, so consecutive addresses give consecutive numbers. toAddress is the inverse.
        /// </summary>
        private static uint toUInt(IPAddress address)
        {
            byte[] b = address.GetAddressBytes();
            return ( (uint)b[0] << 24 ) | ( (uint)b[1] << 16 ) | ( (uint)b[2] << 8 ) | b[3];
        }

        private static IPAddress toAddress(uint value)
        {
            return new IPAddress( new byte[] { (byte)( value >> 24 ), (byte)( value >> 16 ), (byte)( value >> 8 ), (byte)value } );
        }
    }
}
