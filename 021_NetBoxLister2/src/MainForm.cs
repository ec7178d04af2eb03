/*
 * Shows the machine's network interfaces, lets the user choose which ones to scan and edit each
 * one's address range, then runs a scan through NetDevices and lists the devices it finds. While a
 * scan runs, two worker threads share the form. updateProgressBar watches the scan and ping state.
 * transferResultsToListBox copies new results out of NetDevices under its mutex, applying the name
 * filter. Every change to a control from those threads goes through a helper that re-invokes
 * itself on the UI thread. A second button starts an external viewer process for one address, or
 * brings an existing one to the front. Closing the form stops the scan and joins both threads
 * while still pumping messages.
 */
#define DEBUG

using System;
using System.Net;
using System.Xml.XPath;
using System.Drawing;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;


namespace NetBoxLister2
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Each delegate type matches the signature of one marshalling helper below, so that helper
		/// can pass itself to Invoke and run again on the UI thread.
		/// </summary>
		private delegate void HideControlDelegate(Control control, bool hide);
		public delegate void setProgressBarDelegate(bool val);
		private delegate void updateResultListBoxDelegate(IPAddress address, string host);
		private delegate void SetTextButtonDelegate(Button button, string text);
		private delegate void SetTextBoxDelegate(TextBox box, string text);
		private delegate void clearItemsListViewDelegate(ListView lw);
		private delegate void addItemListViewDelegate(ListView lw, string item);
		private delegate void updateLabelDelegate(Label label, string text);
		private delegate void setItemForeColorListViewDelegate(ListView lw, int itemIndex, Color color);
		private delegate void addSubItemListViewDelegate(ListView lw, int itemIndex, string item);
		private delegate void autoResizeColumnsListViewDelegate(ListView lw, ColumnHeaderAutoResizeStyle chars);
		private delegate void setCheckBoxDelegate(CheckBox cb, CheckState cs);
		private delegate void EnableTextBoxDelegate(TextBox box, bool val);
		private delegate void EnableButtonDelegate(Button box, bool val);
		private delegate void EnableGroupBoxDelegate(GroupBox box, bool val);

		/// <summary>
		/// Set while the code itself writes the range text boxes, so the TextChanged and ItemCheck
		/// handlers ignore those writes instead of treating them as user edits.
		/// </summary>
		private bool skipEvent;
		/// <summary>
		/// Set while a range box holds text IPAddress.TryParse rejects; while true, button1_Click
		/// ignores clicks in both its Scan and Stop states.
		/// </summary>
		private bool blockScan;
		private bool useFilter;
		/// <summary>
		/// One flag per result column, flipped on each header click so the sort direction
		/// alternates.
		/// </summary>
		private List<bool> sortAscending;
		private List<string> usedFilterWords;
		private int lastSelectedIndex;

		/// <summary>
		/// Module1.timeGetTime value taken at scan start; updateProgressBar trusts the ping status
		/// only once more than 3000 of these units have passed.
		/// </summary>
		private uint startTime;

		private String uvnc_path;

		private NetworkInterfaces networkInterfaces;
		private NetDevices netDevices;

		private Thread progressThread;
		private ParameterizedThreadStart progressThreadDelegate;

		/// <summary>
		/// Parallel lists: entry i of each belongs to the same viewer launch, so both are appended
		/// together and looked up with the same index.
		/// </summary>
		private List<ProcessStartInfo> uvnc_startinfo;
		private List<Process> uvnc_process;

		private Thread updateListBoxThread;

		private ListView listView_scan_results;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private Button button_start_uvnc;
		private TableLayoutPanel tableLayoutPanel3;
		private GroupBox groupBox_detect_devices;
		private ListView listView_interfaces;
		private ColumnHeader Column0;
		private ColumnHeader Column1;
		private ColumnHeader column2;
		private ColumnHeader Column3;
		private GroupBox groupBox_control;
		private TableLayoutPanel tableLayoutPanel5;
		private GroupBox groupBox3;
		private TableLayoutPanel tableLayoutPanel7;
		private Label label3;
		private TextBox textBox_range_min;
		private TextBox textBox_range_max;
		private Label label2;
		private TextBox textBox_direct_access;
		private GroupBox groupBox4;
		private TableLayoutPanel tableLayoutPanel8;
		private TextBox textBox_filter;
		private CheckBox checkBox_usefilter;
		private TableLayoutPanel tableLayoutPanel9;
		private Button button_update;
		private Label label1;
		private TableLayoutPanel tableLayoutPanel4;

		private ThreadStart updateListBoxThreadDelegate;
		/// <summary>
		/// Loop flags for the two worker threads; stopProgressUpdate clears both, and each thread
		/// leaves at its next check.
		/// </summary>
		public bool progressUpdateIsRunning;
		bool updateListBoxThreadIsRunning;

		private TableLayoutPanel tableLayoutPanel1;
		private GroupBox groupBox2;
		private TableLayoutPanel tableLayoutPanel6;
		private Label label_counting_hosts;
		private Button button1;
		private ProgressBar progressBar1;
		private Container components;

		public MainForm()
		{
			// If building the controls throws, the base form is disposed before the exception is
			// rethrown, so partly created controls are released.
			try {

				InitializeComponent();

				skipEvent = false;
				blockScan = false;
				usedFilterWords = new List<string>();
				uvnc_path = "";
				uvnc_startinfo = new List<ProcessStartInfo>();
				uvnc_process = new List<Process>();
			} catch {
				base.Dispose( true );
				throw;
			}
		}

		private void disposeComponents() {
			if( components != null ) {
				components.Dispose();
			}
		}

		/// <summary>
		/// When called off the UI thread, this re-enters itself through control.Invoke, so Visible
		/// is set only on the UI thread; the helpers below follow the same pattern.
		/// </summary>
		void HideControl(Control control, bool hide) {
			if( control.InvokeRequired ) {
				HideControlDelegate d = new HideControlDelegate( HideControl );
				control.Invoke( d, new object[] { control, hide } );
			} else {
				control.Visible = !hide;
			}
		}

		void SetTextButton(Button button, string text) {
			if( button.InvokeRequired ) {
				SetTextButtonDelegate d = new SetTextButtonDelegate( SetTextButton );
				button.Invoke( d, new object[] { button, text } );
			} else {
				button.Text = text;
			}
		}

		void SetTextBox(TextBox button, string text) {
			if( button.InvokeRequired ) {
				SetTextBoxDelegate d = new SetTextBoxDelegate( SetTextBox );
				button.Invoke( d, new object[] { button, text } );
			} else {
				button.Text = text;
			}
		}

		void EnableTextBox(TextBox box, bool val) {
			if( box.InvokeRequired ) {
				EnableTextBoxDelegate d = new EnableTextBoxDelegate( EnableTextBox );
				box.Invoke( d, new object[] { box, val } );
			} else {
				box.Enabled = val;
			}
		}

		void EnableButton(Button box, bool val) {
			if( box.InvokeRequired ) {
				EnableButtonDelegate d = new EnableButtonDelegate( EnableButton );
				box.Invoke( d, new object[] { box, val } );
			} else {
				box.Enabled = val;
			}
		}

		/// <summary>
		/// Unlike the other helpers, this compares Enabled first and does nothing when it already
		/// matches, so no Invoke happens in that case.
		/// </summary>
		void EnableGroupBox(GroupBox box, bool val) {
			if( box.Enabled != val ) {
				if( box.InvokeRequired ) {
					EnableGroupBoxDelegate d = new EnableGroupBoxDelegate( EnableGroupBox );
					box.Invoke( d, new object[] { box, val } );
				} else {
					box.Enabled = val;
				}
			}
		}

		/// <summary>
		/// Runs on progressThread. It shows a marquee, then loops until its flag is cleared, the
		/// scan thread ends, or the ping status reports stopped after the grace period. In that
		/// last case it resets the Scan button and both group boxes itself.
		/// </summary>
		void updateProgressBar( object obj ) {
			ImagerRemoteDevice.PingStatusData pingStatus;
			progressUpdateIsRunning = true;
			setProgressBar( true );
			while( progressUpdateIsRunning ) {
				if( !netDevices.scanThreadIsRunning ) {
					break;
				}
				// Before 3000 units have passed, a ping status that is not yet running is ignored,
				// so a scan is not ended before its ping pass has started.
				if( ( Module1.timeGetTime() - startTime ) > 3000 ) {
					pingStatus = netDevices.imagerRemoteDevice.PingStatus;
					if( !pingStatus.IsRunning ) {
						stopProgressUpdate();
						SetTextButton( button1, "Scan" );
						EnableGroupBox( groupBox_detect_devices, true );
						EnableGroupBox( groupBox_control, true );
						break;
					}
				}
			}
			// However the loop ends, the bar goes back to the continuous style.
			setProgressBar( false );
		}

		public void setProgressBar( bool val ) {
			if( progressBar1.InvokeRequired ) {
				setProgressBarDelegate d = new setProgressBarDelegate( setProgressBar );
				this.Invoke( d, new object[] { val } );
			} else {
				progressBar1.Style = val == true ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous;
			}
		}

		/// <summary>
		/// With the filter on and at least one word, a host is listed only if its lowercased name
		/// contains one of the lowercased words. For example, the words {"cam"} keep "Cam-Lobby"
		/// and drop "printer". With an empty word list, every host is listed.
		/// </summary>
		private void updateResultListBox( IPAddress address, string host ) {
			if( listView_scan_results.InvokeRequired ) {
				updateResultListBoxDelegate d = new updateResultListBoxDelegate( updateResultListBox );
				this.Invoke( d, new object[] { address, host } );
			} else {
                if (useFilter && usedFilterWords.Count != 0) {
                    bool matched = false;
                    foreach (String s in usedFilterWords) {
                        if (host.ToLower().Contains(s.ToLower())) {
                            matched = true;
                            break;
                        }
                    }
                    if (!matched) {
                        return;
                    }
                }
				listView_scan_results.Items.Add( address.ToString() );
				// The host name is added as the first subitem of the row just appended, which
				// fills the "Host name" column.
				listView_scan_results.Items[listView_scan_results.Items.Count - 1].SubItems.Add( host );
			}
		}

		private void updateLabel( Label label, string text ) {
			if( label.InvokeRequired ) {
				updateLabelDelegate d = new updateLabelDelegate( updateLabel );
				this.Invoke( d, new object[] { label, text } );
			} else {
				label.Text = text;
			}
		}

		private void clearItemsListView( ListView lw ) {
			if( lw.InvokeRequired ) {
				clearItemsListViewDelegate d = new clearItemsListViewDelegate( clearItemsListView );
				this.Invoke( d, new object[] { lw } );
			} else {
				lw.Items.Clear();
			}
		}

		private void addItemListView( ListView lw, string item ) {
			if( lw.InvokeRequired ) {
				addItemListViewDelegate d = new addItemListViewDelegate( addItemListView );
				this.Invoke( d, new object[] { lw, item } );
			} else {
				lw.Items.Add( item );
			}
		}

		private void addSubItemListView( ListView lw, int itemIndex, string item ) {
			if( lw.InvokeRequired ) {
				addSubItemListViewDelegate d = new addSubItemListViewDelegate( addSubItemListView );
				this.Invoke( d, new object[] { lw, itemIndex, item } );
			} else {
				lw.Items[itemIndex].SubItems.Add( item );
			}
		}

		private void setItemForeColorListView( ListView lw, int itemIndex, Color color ) {
			if( lw.InvokeRequired ) {
				setItemForeColorListViewDelegate d = new setItemForeColorListViewDelegate( setItemForeColorListView );
				this.Invoke( d, new object[] { lw, itemIndex, color } );
			} else {
				lw.Items[itemIndex].ForeColor = color;
			}
		}

		private void autoResizeColumnsListView( ListView lw, ColumnHeaderAutoResizeStyle chars ) {
			if( lw.InvokeRequired ) {
				autoResizeColumnsListViewDelegate d = new autoResizeColumnsListViewDelegate( autoResizeColumnsListView );
				this.Invoke( d, new object[] { lw, chars } );
			} else {
				lw.AutoResizeColumns( ColumnHeaderAutoResizeStyle.ColumnContent );
			}
		}

		private void setCheckBox( CheckBox cb, CheckState cs ) {
			if( cb.InvokeRequired ) {
				setCheckBoxDelegate d = new setCheckBoxDelegate( setCheckBox );
				this.Invoke( d, new object[] { cb, cs } );
			} else {
				cb.Checked = cs == CheckState.Checked ? true : false;
			}
		}

		/// <summary>
		/// Only clears the flags; callers that must wait for the threads use joinPumping.
		/// </summary>
		private void stopProgressUpdate() {
			progressUpdateIsRunning = false;
			updateListBoxThreadIsRunning = false;
		}

		/// <summary>
		/// Joins in 50 ms slices and runs Application.DoEvents between them. The worker threads
		/// block in Invoke until the UI thread processes their call, so a plain Join here could
		/// wait on a thread that is itself waiting on this one. Returns at once for a null or
		/// finished thread.
		/// </summary>
		private void joinPumping( Thread t ) {
			while( ( t != null ) && t.IsAlive && !t.Join( 50 ) ) {
				Application.DoEvents();
			}
		}

		/// <summary>
		/// Runs on updateListBoxThread. Every 50 ms it passes on only the entries added since
		/// lastCount. For example, with lastCount 3 and 5 entries discovered, it sends indices 3
		/// and 4. After the flag is cleared it keeps looping until lastCount equals the discovered
		/// count, so late results are still listed.
		/// </summary>
		private void transferResultsToListBox() {
			int lastCount = 0;

			updateListBoxThreadIsRunning = true;
			while( updateListBoxThreadIsRunning || ( netDevices.discoveredAddresses.Count != lastCount ) ) {
				ImagerRemoteDevice.PingStatusData pingStatus = netDevices.imagerRemoteDevice.PingStatus;
				// Addresses and host names are read by the same index, so both reads happen under
				// the NetDevices mutex, and the mutex is released before the 50 ms sleep.
				if( netDevices.getMutex().WaitOne()) {
					int nowCount = netDevices.discoveredAddresses.Count;
					if( lastCount != nowCount ) {
						for( int i = lastCount; i < nowCount; i++ ) {
							updateResultListBox( netDevices.discoveredAddresses[i], netDevices.discoveredHostNames[i] );
						}
						// Counts the rows actually shown, which with a filter can be fewer than
						// nowCount.
						int x = listView_scan_results.Items.Count;
						updateLabel( label_counting_hosts, x.ToString() + " devices found" );
						lastCount = nowCount;
					}
					netDevices.getMutex().ReleaseMutex();
				}
				Thread.Sleep( 50 );
			}
			int y = listView_scan_results.Items.Count;
			updateLabel( label_counting_hosts, y.ToString() + " devices found" );
			SetTextButton( button1, "Scan" );
			EnableGroupBox( groupBox_detect_devices, true );
			HideControl( progressBar1, true );

		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.tableLayoutPanel3 = new TableLayoutPanel();
			this.groupBox_detect_devices = new GroupBox();
			this.listView_interfaces = new ListView();
			this.Column0 = new ColumnHeader();
			this.Column1 = new ColumnHeader();
			this.column2 = new ColumnHeader();
			this.Column3 = new ColumnHeader();
			this.groupBox_control = new GroupBox();
			this.tableLayoutPanel5 = new TableLayoutPanel();
			this.groupBox3 = new GroupBox();
			this.tableLayoutPanel7 = new TableLayoutPanel();
			this.label1 = new Label();
			this.label3 = new Label();
			this.textBox_range_min = new TextBox();
			this.textBox_range_max = new TextBox();
			this.label2 = new Label();
			this.textBox_direct_access = new TextBox();
			this.groupBox4 = new GroupBox();
			this.tableLayoutPanel8 = new TableLayoutPanel();
			this.textBox_filter = new TextBox();
			this.checkBox_usefilter = new CheckBox();
			this.tableLayoutPanel9 = new TableLayoutPanel();
			this.button_update = new Button();
			this.tableLayoutPanel4 = new TableLayoutPanel();
			this.tableLayoutPanel6 = new TableLayoutPanel();
			this.label_counting_hosts = new Label();
			this.button1 = new Button();
			this.progressBar1 = new ProgressBar();
			this.button_start_uvnc = new Button();
			this.groupBox2 = new GroupBox();
			this.listView_scan_results = new ListView();
			this.columnHeader1 = new ColumnHeader();
			this.columnHeader2 = new ColumnHeader();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.groupBox_detect_devices.SuspendLayout();
			this.groupBox_control.SuspendLayout();
			this.tableLayoutPanel5.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.tableLayoutPanel7.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.tableLayoutPanel8.SuspendLayout();
			this.tableLayoutPanel9.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			this.tableLayoutPanel6.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 50F ) );
			this.tableLayoutPanel1.Controls.Add( this.tableLayoutPanel3, 0, 0 );
			this.tableLayoutPanel1.Controls.Add( this.tableLayoutPanel4, 0, 1 );
			this.tableLayoutPanel1.Dock = DockStyle.Fill;
			this.tableLayoutPanel1.Location = new Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add( new RowStyle( SizeType.Percent, 46.12159F ) );
			this.tableLayoutPanel1.RowStyles.Add( new RowStyle( SizeType.Percent, 53.87841F ) );
			this.tableLayoutPanel1.Size = new Size(1005, 533);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.ColumnCount = 2;
			this.tableLayoutPanel3.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 72.42424F ) );
			this.tableLayoutPanel3.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 27.57576F ) );
			this.tableLayoutPanel3.Controls.Add( this.groupBox_detect_devices, 0, 0 );
			this.tableLayoutPanel3.Controls.Add( this.groupBox_control, 1, 0 );
			this.tableLayoutPanel3.Location = new Point(3, 3);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.RowCount = 1;
			this.tableLayoutPanel3.RowStyles.Add( new RowStyle( SizeType.Percent, 50F ) );
			this.tableLayoutPanel3.Size = new Size(990, 239);
			this.tableLayoutPanel3.TabIndex = 2;
			// 
			// groupBox_detect_devices
			// 
			this.groupBox_detect_devices.Controls.Add( this.listView_interfaces );
			this.groupBox_detect_devices.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.groupBox_detect_devices.Location = new Point(3, 3);
			this.groupBox_detect_devices.Name = "groupBox_detect_devices";
			this.groupBox_detect_devices.Size = new Size(710, 233);
			this.groupBox_detect_devices.TabIndex = 1;
			this.groupBox_detect_devices.TabStop = false;
			this.groupBox_detect_devices.Text = "Detect Devices";
			// 
			// listView_interfaces
			// 
			this.listView_interfaces.CheckBoxes = true;
			this.listView_interfaces.Columns.AddRange( new ColumnHeader[] {
						this.Column0,
						this.Column1,
						this.column2,
						this.Column3} );
			this.listView_interfaces.Dock = DockStyle.Fill;
			this.listView_interfaces.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.listView_interfaces.HideSelection = false;
			this.listView_interfaces.Location = new Point(3, 19);
			this.listView_interfaces.MultiSelect = false;
			this.listView_interfaces.Name = "listView_interfaces";
			this.listView_interfaces.Size = new Size(704, 211);
			this.listView_interfaces.TabIndex = 3;
			this.listView_interfaces.UseCompatibleStateImageBehavior = false;
			this.listView_interfaces.View = View.Details;
			this.listView_interfaces.SelectedIndexChanged += new EventHandler(this.OnSelectedIndexChanged);
			this.listView_interfaces.ItemCheck += new ItemCheckEventHandler(this.OnItemCheck);
			// 
			// Column0
			// 
			this.Column0.Text = "Interface";
			this.Column0.Width = 89;
			// 
			// Column1
			// 
			this.Column1.Text = "IP Address";
			this.Column1.Width = 102;
			// 
			// column2
			// 
			this.column2.Text = "Address Range";
			this.column2.Width = 103;
			// 
			// Column3
			// 
			this.Column3.Text = "Interface State";
			// 
			// groupBox_control
			// 
			this.groupBox_control.Controls.Add( this.tableLayoutPanel5 );
			this.groupBox_control.Dock = DockStyle.Fill;
			this.groupBox_control.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.groupBox_control.Location = new Point(719, 3);
			this.groupBox_control.Name = "groupBox_control";
			this.groupBox_control.Size = new Size(268, 233);
			this.groupBox_control.TabIndex = 2;
			this.groupBox_control.TabStop = false;
			this.groupBox_control.Text = "Control";
			// 
			// tableLayoutPanel5
			// 
			this.tableLayoutPanel5.ColumnCount = 1;
			this.tableLayoutPanel5.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 100F ) );
			this.tableLayoutPanel5.Controls.Add( this.groupBox3, 0, 0 );
			this.tableLayoutPanel5.Controls.Add( this.groupBox4, 0, 1 );
			this.tableLayoutPanel5.Controls.Add( this.tableLayoutPanel9, 0, 2 );
			this.tableLayoutPanel5.Dock = DockStyle.Fill;
			this.tableLayoutPanel5.Location = new Point(3, 18);
			this.tableLayoutPanel5.Name = "tableLayoutPanel5";
			this.tableLayoutPanel5.RowCount = 3;
			this.tableLayoutPanel5.RowStyles.Add( new RowStyle( SizeType.Percent, 48.58491F ) );
			this.tableLayoutPanel5.RowStyles.Add( new RowStyle( SizeType.Percent, 25.9434F ) );
			this.tableLayoutPanel5.RowStyles.Add( new RowStyle( SizeType.Percent, 25.9434F ) );
			this.tableLayoutPanel5.Size = new Size(262, 212);
			this.tableLayoutPanel5.TabIndex = 2;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add( this.tableLayoutPanel7 );
			this.groupBox3.Dock = DockStyle.Fill;
			this.groupBox3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.groupBox3.Location = new Point(3, 3);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new Size(256, 96);
			this.groupBox3.TabIndex = 0;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Alternative IP Address Range";
			// 
			// tableLayoutPanel7
			// 
			this.tableLayoutPanel7.ColumnCount = 2;
			this.tableLayoutPanel7.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 46.8F ) );
			this.tableLayoutPanel7.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 53.2F ) );
			this.tableLayoutPanel7.Controls.Add( this.label1, 0, 2 );
			this.tableLayoutPanel7.Controls.Add( this.label3, 0, 1 );
			this.tableLayoutPanel7.Controls.Add( this.textBox_range_min, 1, 0 );
			this.tableLayoutPanel7.Controls.Add( this.textBox_range_max, 1, 1 );
			this.tableLayoutPanel7.Controls.Add( this.label2, 0, 0 );
			this.tableLayoutPanel7.Controls.Add( this.textBox_direct_access, 1, 2 );
			this.tableLayoutPanel7.Dock = DockStyle.Fill;
			this.tableLayoutPanel7.Location = new Point(3, 16);
			this.tableLayoutPanel7.Name = "tableLayoutPanel7";
			this.tableLayoutPanel7.RowCount = 3;
			this.tableLayoutPanel7.RowStyles.Add( new RowStyle( SizeType.Percent, 33.33333F ) );
			this.tableLayoutPanel7.RowStyles.Add( new RowStyle( SizeType.Percent, 30.13699F ) );
			this.tableLayoutPanel7.RowStyles.Add( new RowStyle( SizeType.Percent, 36.9863F ) );
			this.tableLayoutPanel7.Size = new Size(250, 77);
			this.tableLayoutPanel7.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Anchor = AnchorStyles.Left;
			this.label1.AutoSize = true;
			this.label1.Location = new Point(3, 56);
			this.label1.Name = "label1";
			this.label1.Size = new Size(98, 13);
			this.label1.TabIndex = 7;
			this.label1.Text = "Connect directly to:";
			// 
			// label3
			// 
			this.label3.Anchor = AnchorStyles.Left;
			this.label3.AutoSize = true;
			this.label3.Location = new Point(3, 30);
			this.label3.Name = "label3";
			this.label3.Size = new Size(19, 13);
			this.label3.TabIndex = 5;
			this.label3.Text = "to:";
			// 
			// textBox_range_min
			// 
			this.textBox_range_min.Anchor = AnchorStyles.Left;
			this.textBox_range_min.Enabled = false;
			this.textBox_range_min.Location = new Point(119, 3);
			this.textBox_range_min.Name = "textBox_range_min";
			this.textBox_range_min.Size = new Size(128, 20);
			this.textBox_range_min.TabIndex = 2;
			this.textBox_range_min.TextChanged += new EventHandler(this.OnTextChanged_Range_Min);
			// 
			// textBox_range_max
			// 
			this.textBox_range_max.Anchor = AnchorStyles.Left;
			this.textBox_range_max.Enabled = false;
			this.textBox_range_max.Location = new Point(119, 28);
			this.textBox_range_max.Name = "textBox_range_max";
			this.textBox_range_max.Size = new Size(128, 20);
			this.textBox_range_max.TabIndex = 3;
			this.textBox_range_max.TextChanged += new EventHandler(this.OnTextChanged_Range_Max);
			// 
			// label2
			// 
			this.label2.Anchor = AnchorStyles.Left;
			this.label2.AutoSize = true;
			this.label2.Location = new Point(3, 6);
			this.label2.Name = "label2";
			this.label2.Size = new Size(30, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "from:";
			// 
			// textBox_direct_access
			// 
			this.textBox_direct_access.Anchor = AnchorStyles.Left;
			this.textBox_direct_access.Location = new Point(119, 52);
			this.textBox_direct_access.Name = "textBox_direct_access";
			this.textBox_direct_access.Size = new Size(128, 20);
			this.textBox_direct_access.TabIndex = 6;
			this.textBox_direct_access.TextChanged += new EventHandler(OnTextChanged_Direct_Access);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add( this.tableLayoutPanel8 );
			this.groupBox4.Dock = DockStyle.Fill;
			this.groupBox4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.groupBox4.Location = new Point(3, 105);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new Size(256, 48);
			this.groupBox4.TabIndex = 1;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Filter by Network Name";
			// 
			// tableLayoutPanel8
			// 
			this.tableLayoutPanel8.ColumnCount = 2;
			this.tableLayoutPanel8.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 46.8F ) );
			this.tableLayoutPanel8.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 53.2F ) );
			this.tableLayoutPanel8.Controls.Add( this.textBox_filter, 1, 0 );
			this.tableLayoutPanel8.Controls.Add( this.checkBox_usefilter, 0, 0 );
			this.tableLayoutPanel8.Dock = DockStyle.Fill;
			this.tableLayoutPanel8.Location = new Point(3, 16);
			this.tableLayoutPanel8.Name = "tableLayoutPanel8";
			this.tableLayoutPanel8.RowCount = 1;
			this.tableLayoutPanel8.RowStyles.Add( new RowStyle( SizeType.Percent, 100F ) );
			this.tableLayoutPanel8.Size = new Size(250, 29);
			this.tableLayoutPanel8.TabIndex = 0;
			// 
			// textBox_filter
			// 
			this.textBox_filter.Dock = DockStyle.Fill;
			this.textBox_filter.Enabled = false;
			this.textBox_filter.Location = new Point(119, 3);
			this.textBox_filter.Name = "textBox_filter";
			this.textBox_filter.Size = new Size(128, 20);
			this.textBox_filter.TabIndex = 4;
			// 
			// checkBox_usefilter
			// 
			this.checkBox_usefilter.Anchor = AnchorStyles.Left;
			this.checkBox_usefilter.AutoSize = true;
			this.checkBox_usefilter.Location = new Point(3, 6);
			this.checkBox_usefilter.Name = "checkBox_usefilter";
			this.checkBox_usefilter.Size = new Size(45, 17);
			this.checkBox_usefilter.TabIndex = 0;
			this.checkBox_usefilter.Text = "Use";
			this.checkBox_usefilter.UseVisualStyleBackColor = true;
			this.checkBox_usefilter.CheckedChanged += new EventHandler(this.checkBox_usefilter_CheckedChanged);
			// 
			// tableLayoutPanel9
			// 
			this.tableLayoutPanel9.ColumnCount = 2;
			this.tableLayoutPanel9.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 46.48438F ) );
			this.tableLayoutPanel9.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 53.51563F ) );
			this.tableLayoutPanel9.Controls.Add( this.button_update, 0, 0 );
			this.tableLayoutPanel9.Dock = DockStyle.Fill;
			this.tableLayoutPanel9.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.tableLayoutPanel9.Location = new Point(3, 159);
			this.tableLayoutPanel9.Name = "tableLayoutPanel9";
			this.tableLayoutPanel9.RowCount = 1;
			this.tableLayoutPanel9.RowStyles.Add( new RowStyle( SizeType.Percent, 50F ) );
			this.tableLayoutPanel9.Size = new Size(256, 50);
			this.tableLayoutPanel9.TabIndex = 2;
			// 
			// button_update
			// 
			this.button_update.Anchor = AnchorStyles.Left;
			this.button_update.Location = new Point(3, 13);
			this.button_update.Name = "button_update";
			this.button_update.Size = new Size(75, 23);
			this.button_update.TabIndex = 4;
			this.button_update.Text = "Update";
			this.button_update.UseVisualStyleBackColor = true;
			this.button_update.Click += new EventHandler(this.button_update_Click);
			// 
			// tableLayoutPanel4
			// 
			this.tableLayoutPanel4.ColumnCount = 1;
			this.tableLayoutPanel4.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 50F ) );
			this.tableLayoutPanel4.Controls.Add( this.tableLayoutPanel6, 0, 1 );
			this.tableLayoutPanel4.Controls.Add( this.groupBox2, 0, 0 );
			this.tableLayoutPanel4.Dock = DockStyle.Fill;
			this.tableLayoutPanel4.Location = new Point(3, 248);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.tableLayoutPanel4.RowCount = 2;
			this.tableLayoutPanel4.RowStyles.Add( new RowStyle( SizeType.Percent, 50F ) );
			this.tableLayoutPanel4.RowStyles.Add( new RowStyle( SizeType.Absolute, 37F ) );
			this.tableLayoutPanel4.Size = new Size(999, 282);
			this.tableLayoutPanel4.TabIndex = 3;
			// 
			// tableLayoutPanel6
			// 
			this.tableLayoutPanel6.ColumnCount = 4;
			this.tableLayoutPanel6.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 25F ) );
			this.tableLayoutPanel6.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 20F ) );
			this.tableLayoutPanel6.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 30F ) );
			this.tableLayoutPanel6.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 25F ) );
			this.tableLayoutPanel6.Controls.Add( this.label_counting_hosts, 1, 0 );
			this.tableLayoutPanel6.Controls.Add( this.button1, 0, 0 );
			this.tableLayoutPanel6.Controls.Add( this.progressBar1, 2, 0 );
			this.tableLayoutPanel6.Controls.Add( this.button_start_uvnc, 3, 0 );
			this.tableLayoutPanel6.Dock = DockStyle.Fill;
			this.tableLayoutPanel6.Location = new Point(3, 248);
			this.tableLayoutPanel6.Name = "tableLayoutPanel6";
			this.tableLayoutPanel6.RowCount = 1;
			this.tableLayoutPanel6.RowStyles.Add( new RowStyle( SizeType.Percent, 100F ) );
			this.tableLayoutPanel6.Size = new Size(993, 31);
			this.tableLayoutPanel6.TabIndex = 1;
			// 
			// label_counting_hosts
			// 
			this.label_counting_hosts.Anchor = AnchorStyles.Left;
			this.label_counting_hosts.AutoSize = true;
			this.label_counting_hosts.Location = new Point(251, 9);
			this.label_counting_hosts.Name = "label_counting_hosts";
			this.label_counting_hosts.Size = new Size(83, 13);
			this.label_counting_hosts.TabIndex = 0;
			this.label_counting_hosts.Text = "0 devices found";
			// 
			// button1
			// 
			this.button1.Dock = DockStyle.Fill;
			this.button1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.button1.Location = new Point(3, 3);
			this.button1.Name = "button1";
			this.button1.Size = new Size(242, 25);
			this.button1.TabIndex = 2;
			this.button1.Text = "Scan";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new EventHandler(button1_Click);
			// 
			// progressBar1
			// 
			this.progressBar1.Dock = DockStyle.Fill;
			this.progressBar1.Location = new Point(449, 3);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new Size(291, 25);
			this.progressBar1.Style = ProgressBarStyle.Continuous;
			this.progressBar1.TabIndex = 3;
			this.progressBar1.Visible = false;
			// 
			// button_start_uvnc
			// 
			this.button_start_uvnc.Dock = DockStyle.Fill;
			this.button_start_uvnc.Enabled = false;
			this.button_start_uvnc.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.button_start_uvnc.Location = new Point(746, 3);
			this.button_start_uvnc.Name = "button_start_uvnc";
			this.button_start_uvnc.Size = new Size(244, 25);
			this.button_start_uvnc.TabIndex = 4;
			this.button_start_uvnc.Text = "Start Viewer >>";
			this.button_start_uvnc.UseVisualStyleBackColor = true;
			this.button_start_uvnc.Click += new EventHandler(this.button_start_uvnc_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add( this.listView_scan_results );
			this.groupBox2.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.groupBox2.Location = new Point(3, 3);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new Size(993, 239);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Results";
			// 
			// listView_scan_results
			// 
			this.listView_scan_results.Columns.AddRange( new ColumnHeader[] {
						this.columnHeader1,
						this.columnHeader2} );
			this.listView_scan_results.Dock = DockStyle.Fill;
			this.listView_scan_results.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.listView_scan_results.HideSelection = false;
			this.listView_scan_results.Location = new Point(3, 19);
			this.listView_scan_results.MultiSelect = false;
			this.listView_scan_results.Name = "listView_scan_results";
			this.listView_scan_results.Size = new Size(987, 217);
			this.listView_scan_results.TabIndex = 2;
			this.listView_scan_results.UseCompatibleStateImageBehavior = false;
			this.listView_scan_results.View = View.Details;
			this.listView_scan_results.ColumnClick += new ColumnClickEventHandler( this.OnColumnClick );
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "IP Address   ";
			this.columnHeader1.Width = 148;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Host name   ";
			this.columnHeader2.Width = 183;
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(1005, 533);
			this.Controls.Add( this.tableLayoutPanel1 );
			this.Icon = ( (Icon)( resources.GetObject( "$this.Icon" ) ) );
			this.Name = "MainForm";
			this.Text = "Net Utility";
			this.FormClosing += new FormClosingEventHandler(this.OnFormClosing);
			this.Load += new EventHandler(this.MainForm_Load);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel3.ResumeLayout(false);
			this.groupBox_detect_devices.ResumeLayout(false);
			this.groupBox_control.ResumeLayout(false);
			this.tableLayoutPanel5.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.tableLayoutPanel7.ResumeLayout(false);
			this.tableLayoutPanel7.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.tableLayoutPanel8.ResumeLayout(false);
			this.tableLayoutPanel8.PerformLayout();
			this.tableLayoutPanel9.ResumeLayout(false);
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tableLayoutPanel6.ResumeLayout(false);
			this.tableLayoutPanel6.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// A check change is accepted only for an interface that is up and whose range start does
		/// not begin with "169."; otherwise NewValue is reset to CurrentValue, cancelling the
		/// change. An accepted check marks the interface used and selects or deselects its row,
		/// which drives OnSelectedIndexChanged.
		/// </summary>
		private void OnItemCheck( object sender, ItemCheckEventArgs e ) {
			if( !skipEvent ) {
				if( networkInterfaces.getInterface(e.Index).OperationalStatus == OperationalStatus.Up
				&& !networkInterfaces.adressRangeMin[e.Index].ToString().StartsWith("169.")) {
				    networkInterfaces.setUsed(e.Index, e.NewValue == CheckState.Checked ? true : false);
				    if (e.NewValue == CheckState.Checked) {
				        listView_interfaces.SelectedIndices.Add(e.Index);
				    } else {
				        listView_interfaces.SelectedIndices.Remove(e.Index);
				    }
				} else {
				    e.NewValue = e.CurrentValue;
				}
			}
		}

		/// <summary>
		/// The button text is the state: while it reads "Scan" a click starts a scan, otherwise it
		/// stops one. Starting clears old results, disables input, reads the filter words, creates
		/// NetDevices once and reuses it, and waits for any earlier progress thread before building
		/// new threads.
		/// </summary>
		private void button1_Click( object sender, EventArgs e ) {
			if( !blockScan ) {
				if( button1.Text.Equals( "Scan" ) ) {
					SetTextButton( button1, "Stop" );
					EnableGroupBox( groupBox_detect_devices, false );
					EnableGroupBox( groupBox_control, false );
					clearItemsListView( listView_scan_results );
					HideControl( progressBar1, false );

					if( useFilter ) {
						// Splitting this on '|' gives an empty entry plus ",", " " and ";". The
						// filter text is then split on those with empty entries dropped, so "cam,
						// door;lobby" becomes {"cam", "door", "lobby"}.
						const String seperator = "|,| |;";
                        string[] strArr = seperator.Split(new Char[] { '|' });
                        List<String> words = new List<string>(textBox_filter.Text.Split( strArr, StringSplitOptions.RemoveEmptyEntries ));
                        usedFilterWords = words;
                        // If only separators were typed, clearing the check box raises
                        // CheckedChanged, which turns useFilter off for this scan.
                        if (words.Count == 0) {
                            setCheckBox(checkBox_usefilter, CheckState.Unchecked);
                        }
					}

					if( netDevices == null ) {
						netDevices = new NetDevices();
					}

					if( ( progressThread != null ) && progressThread.IsAlive ) {
						joinPumping( progressThread );
					}
					// The grace period for updateProgressBar is measured from here.
					startTime = Module1.timeGetTime();
					ParameterizedThreadStart thread = new ParameterizedThreadStart( updateProgressBar );
					progressThreadDelegate = thread;
					progressThread = new Thread( thread );
					ThreadStart s = new ThreadStart( transferResultsToListBox);
					updateListBoxThreadDelegate = s;
					updateListBoxThread = new Thread( s ) ;

					// The scan is started before the worker threads. updateProgressBar leaves its
					// loop on its first pass if netDevices.scanThreadIsRunning is false by then.
					netDevices.scanForNetDevices(networkInterfaces);
					updateListBoxThread.Start();
					// The form is passed as the thread argument; updateProgressBar does not read
					// it.
					progressThread.Start( this );

				} else {
					// Stop path: asks NetDevices to stop, clears both loop flags and restores the
					// controls; the worker threads end on their own.
					if( netDevices != null ) {
						netDevices.stopScanNetDevices();
					}
					stopProgressUpdate();
					SetTextButton( button1, "Scan" );
					EnableGroupBox( groupBox_detect_devices, true );
					EnableGroupBox( groupBox_control, true );
					HideControl( progressBar1, true );
				}
			}
		}

		/// <summary>
		/// The range boxes are editable only when exactly one row is selected and that interface
		/// passes the same up and "169." test as OnItemCheck. Otherwise they are emptied under
		/// skipEvent so no handler reacts.
		/// </summary>
		private void OnSelectedIndexChanged( object sender, EventArgs e ) {
			if( listView_interfaces.SelectedIndices.Count == 1
				&& networkInterfaces.getInterface( listView_interfaces.SelectedIndices[0] ).OperationalStatus == OperationalStatus.Up
				&& !networkInterfaces.adressRangeMin[listView_interfaces.SelectedIndices[0]].ToString().StartsWith("169.") ) {
				textBox_range_min.Enabled = true;
			} else {
				textBox_range_min.Enabled = false;
			}
			textBox_range_max.Enabled = textBox_range_min.Enabled;
			if( !textBox_range_min.Enabled ) {
				skipEvent = true;
				textBox_range_min.Text = "";
				textBox_range_max.Text = "";
				skipEvent = false;
			}

			if( textBox_range_min.Enabled ) {
				// Any exception while reading or formatting the stored bounds leaves both boxes
				// empty.
				try {
					skipEvent = true;
					Byte[] bytes = networkInterfaces.adressRangeMin[listView_interfaces.SelectedIndices[0]].GetAddressBytes();
					textBox_range_min.Text = bytes[0].ToString() + "."
											 + bytes[1].ToString() + "."
											 + bytes[2].ToString() + "."
											 + bytes[3].ToString();
					bytes = networkInterfaces.adressRangeMax[listView_interfaces.SelectedIndices[0]].GetAddressBytes();
					textBox_range_max.Text = bytes[0].ToString() + "."
											 + bytes[1].ToString() + "."
											 + bytes[2].ToString() + "."
											 + bytes[3].ToString();
					skipEvent = false;
				} catch {
					skipEvent = true;
					textBox_range_min.Text = "";
					textBox_range_max.Text = "";
					skipEvent = false;
				}

				// The range handlers are called directly with skipEvent false, so the text just
				// written is parsed, stored back and shown in the range column. If the boxes were
				// emptied, parsing fails and blockScan is set.
				lastSelectedIndex = listView_interfaces.SelectedIndices[0];
				OnTextChanged_Range_Min( sender, e );
				OnTextChanged_Range_Max( sender, e );
			}
		}

		private void OnTextChanged_Range_Min( object sender, EventArgs e ) {
			IPAddress address = null;

			if( !skipEvent ) {
				address = new IPAddress( 0 );
				if( IPAddress.TryParse( textBox_range_min.Text, out address ) ) {
					blockScan = false;
					textBox_range_min.BackColor = Color.White;
					networkInterfaces.adressRangeMin[listView_interfaces.SelectedIndices[0]] = new IPAddress( address.GetAddressBytes() );
					Byte[] high = networkInterfaces.adressRangeMax[listView_interfaces.SelectedIndices[0]].GetAddressBytes();
					Byte[] low = address.GetAddressBytes();
					listView_interfaces.Items[listView_interfaces.SelectedIndices[0]].SubItems[2].Text =
						low[0].ToString() + "."
						+ low[1].ToString() + "."
						+ low[2].ToString() + "."
						+ low[3].ToString()
						+ " -> "
						+ high[0].ToString() + "."
						+ high[1].ToString() + "."
						+ high[2].ToString() + "."
						+ high[3].ToString();
				} else {
					blockScan = true;
					textBox_range_min.BackColor = Color.Salmon;
				}
			}
		}

		/// <summary>
		/// Same steps as OnTextChanged_Range_Min, applied to the upper bound, producing the same
		/// "low -&gt; high" text.
		/// </summary>
		private void OnTextChanged_Range_Max( object sender, EventArgs e ) {
			IPAddress address = null;
			if( !skipEvent ) {
				address = new IPAddress( 0 );
				if( IPAddress.TryParse( textBox_range_max.Text, out address ) ) {
					blockScan = false;
					textBox_range_max.BackColor = Color.White;
					networkInterfaces.adressRangeMax[listView_interfaces.SelectedIndices[0]] = new IPAddress( address.GetAddressBytes() );
					Byte[] low = networkInterfaces.adressRangeMin[listView_interfaces.SelectedIndices[0]].GetAddressBytes();
					Byte[] high = address.GetAddressBytes();
					listView_interfaces.Items[listView_interfaces.SelectedIndices[0]].SubItems[2].Text =
						low[0].ToString() + "."
						+ low[1].ToString() + "."
						+ low[2].ToString() + "."
						+ low[3].ToString()
						+ " -> "
						+ high[0].ToString() + "."
						+ high[1].ToString() + "."
						+ high[2].ToString() + "."
						+ high[3].ToString();
				} else {
					blockScan = true;
					textBox_range_max.BackColor = Color.Salmon;
				}
			}
		}

		/// <summary>
		/// Any text in the direct-access box disables the scan inputs, the results group and the
		/// Scan button; emptying the box enables them again. The box colour shows whether
		/// NetworkInterfaces.tryParseIPv4 accepts the text.
		/// </summary>
		private void OnTextChanged_Direct_Access( object sender, EventArgs e ) {
			if( !skipEvent ) {
				if( textBox_direct_access.Text == "" ) {
					EnableGroupBox( groupBox2, true );
					EnableGroupBox( groupBox4, true );
					EnableGroupBox( groupBox_detect_devices, true );
					EnableTextBox( textBox_range_min, true );
					EnableTextBox( textBox_range_max, true );
					textBox_direct_access.BackColor = Color.White;
					EnableButton( button1, true );
				} else {
					EnableGroupBox( groupBox2, false );
					EnableGroupBox( groupBox4, false );
					EnableGroupBox( groupBox_detect_devices, false );
					EnableTextBox( textBox_range_min, false );
					EnableTextBox( textBox_range_max, false );
					EnableButton( button1, false );
					if (NetworkInterfaces.tryParseIPv4(textBox_direct_access.Text)){
						textBox_direct_access.BackColor = Color.White;
					} else {
						textBox_direct_access.BackColor = Color.Salmon;
					}
				}
			}
		}

		private void checkBox_usefilter_CheckedChanged( object sender, EventArgs e ) {
			useFilter = checkBox_usefilter.Checked ? true : false;
			textBox_filter.Enabled = checkBox_usefilter.Checked ? true : false;
		}

		/// <summary>
		/// Ignored while a progress update runs. The target is the direct-access text if it parses,
		/// else the first selected result's address. An existing launch for that address is reused:
		/// a running one is brought to the front, an exited one is restarted. Otherwise a new start
		/// info and process are appended to both lists together.
		/// </summary>
		unsafe private void button_start_uvnc_Click( object sender, EventArgs e ) {
			if( !progressUpdateIsRunning ) {
				bool directAccessMode = textBox_direct_access.Text != "" && NetworkInterfaces.tryParseIPv4(textBox_direct_access.Text);
				if( directAccessMode || ( listView_scan_results.SelectedItems.Count != 0 ) ) {
					int count = 0;
					string address;
					foreach( ProcessStartInfo ps in uvnc_startinfo ) {
						if(directAccessMode) {
							address = textBox_direct_access.Text;
						} else {
							address = listView_scan_results.SelectedItems[0].SubItems[0].Text;
						}
						if(ps.Arguments.StartsWith( " " + address + " " ) ) {
							if( !uvnc_process[count].HasExited ) {
								IntPtr windowHandle = uvnc_process[count].MainWindowHandle;
								// The unsafe context exists for this pointer cast to HWND__*.
								Module1.SetForegroundWindow( (HWND__*)windowHandle.ToPointer() );
							} else {
								uvnc_process[count] = new Process();
								uvnc_process[count] = Process.Start( uvnc_startinfo[count] );
							}
							return;
						}
						count++;
					}
					uvnc_startinfo.Add( new ProcessStartInfo() );
					uvnc_startinfo[uvnc_startinfo.Count - 1].FileName = uvnc_path;
					if( !directAccessMode ) {
						uvnc_startinfo[uvnc_startinfo.Count - 1].Arguments = " " + listView_scan_results.SelectedItems[0].SubItems[0].Text + " -password YOUR_PASSWORD";
					} else {
						uvnc_startinfo[uvnc_startinfo.Count - 1].Arguments = " " + textBox_direct_access.Text + " -password YOUR_PASSWORD";
					}
					uvnc_process.Add( new Process() );
					uvnc_process[uvnc_process.Count - 1] = Process.Start( uvnc_startinfo[uvnc_startinfo.Count - 1] );
				}
			}
		}

		/// <summary>
		/// Stops the scan, clears both loop flags, then joins both threads while pumping messages,
		/// so any Invoke they are blocked in can finish.
		/// </summary>
		private void OnFormClosing( object sender, FormClosingEventArgs e ) {
			if( netDevices != null ) {
				netDevices.stopScanNetDevices();
			}
			stopProgressUpdate();
			joinPumping( progressThread );
			joinPumping( updateListBoxThread );
		}

		private void OnColumnClick( object sender, ColumnClickEventArgs e ) {
			if( !progressUpdateIsRunning ) {
				// Each click flips that column's flag, so successive clicks alternate the
				// direction passed to ListViewItemComparer. Assigning ListViewItemSorter makes the
				// list sort right away.
				if( sortAscending[e.Column] == true ) {
					listView_scan_results.ListViewItemSorter = new ListViewItemComparer( e.Column, true );
					sortAscending[e.Column] = false;
				} else {
					listView_scan_results.ListViewItemSorter = new ListViewItemComparer( e.Column, false );
					sortAscending[e.Column] = true;
				}
			}
		}

		/// <summary>
		/// Rebuilds the interface list by clearing the view and networkInterfaces, then running the
		/// load handler again.
		/// </summary>
		private void button_update_Click( object sender, EventArgs e ) {
			clearItemsListView( listView_interfaces );
			networkInterfaces.Clear();
			MainForm_Load( sender, e );
		}

        /// <summary>
        /// A running scan, shown by the "Stop" text, is stopped through button1_Click before the
        /// interface list is rebuilt.
        /// </summary>
        private void AddressChangedCallback(object sender, EventArgs e) {
            if (button1.Text == "Stop") {
                button1_Click(sender, e);
            }
            button_update_Click(sender, e);
        }

		/// <summary>
		/// Same handling as AddressChangedCallback, for network availability changes.
		/// </summary>
		private void AvailabilityChangedCallback( object sender, NetworkAvailabilityEventArgs e ) {
            if (button1.Text == "Stop") {
                button1_Click(sender, e);
            }
            button_update_Click(sender, e);
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose( bool disposing )
		{
			// On the managed path, components are released first, and the finally block makes sure
			// the base form is disposed even if that throws.
			if ( disposing ) {
				try {
					this.disposeComponents();
				} finally {
					base.Dispose( true );
				}

			} else {
				base.Dispose( false );
			}
		}
	}

	
}
