using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;

namespace NetBoxLister2
{
	public partial class MainForm
	{
		// list the interfaces with address, range and state; the ones qualified for scanning are checked
		private void MainForm_Load( object sender, EventArgs e ) {
			// the network-change callbacks arrive on another thread
			if( this.InvokeRequired ) {
				// Network-change callbacks re-enter here. Invoke runs the load again on the UI
				// thread and waits for it.
				this.Invoke( new EventHandler( MainForm_Load ), new object[] { sender, e } );
				return;
			}
			// The first load builds the list; later loads refresh it.
			if( networkInterfaces == null ) {
				networkInterfaces = new NetworkInterfaces();
			} else {
				networkInterfaces.Refresh();
			}

			// Set while the rows are filled and checked, so handlers that test skipEvent ignore
			// these programmatic changes.
			skipEvent = true;
			for( int i = 0; i < networkInterfaces.nrInterfaces(); i++ ) {
				NetworkInterface ni = networkInterfaces.getInterface( i );
				string address = "";
				// The first IPv4 address is shown. An interface without one shows an empty cell.
				foreach( UnicastIPAddressInformation ua in ni.GetIPProperties().UnicastAddresses ) {
					if( ua.Address.AddressFamily == AddressFamily.InterNetwork ) {
						address = ua.Address.ToString();
						break;
					}
				}
				addItemListView( listView_interfaces, ni.Name );
				addSubItemListView( listView_interfaces, i, address );
				addSubItemListView( listView_interfaces, i, networkInterfaces.adressRangeMin[i].ToString() + " -> " + networkInterfaces.adressRangeMax[i].ToString() );
				addSubItemListView( listView_interfaces, i, ni.OperationalStatus.ToString() );
				listView_interfaces.Items[i].Checked = networkInterfaces.isUsed( i );
				if( !networkInterfaces.isUsed( i ) ) {
					setItemForeColorListView( listView_interfaces, i, Color.Gray );
				}
			}
			skipEvent = false;
			autoResizeColumnsListView( listView_interfaces, ColumnHeaderAutoResizeStyle.ColumnContent );

			// one entry per result column (IP address, host name)
			sortAscending = new List<bool>( new bool[] { true, true } );

			uvnc_path = ConfigurationManager.AppSettings["ViewerPath"];
			if( String.IsNullOrEmpty( uvnc_path ) ) {
				uvnc_path = Path.Combine( Application.StartupPath, "vncviewer.exe" );
			}
			// The viewer button works only when the executable exists at that path.
			button_start_uvnc.Enabled = File.Exists( uvnc_path );

			// Removing before adding keeps a single subscription, since this method runs again on
			// every network change.
			NetworkChange.NetworkAddressChanged -= new NetworkAddressChangedEventHandler( AddressChangedCallback );
			NetworkChange.NetworkAddressChanged += new NetworkAddressChangedEventHandler( AddressChangedCallback );
			NetworkChange.NetworkAvailabilityChanged -= new NetworkAvailabilityChangedEventHandler( AvailabilityChangedCallback );
			NetworkChange.NetworkAvailabilityChanged += new NetworkAvailabilityChangedEventHandler( AvailabilityChangedCallback );
		}
	}
}
